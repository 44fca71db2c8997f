using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack
{
    public class EmotionsPackDAL : ToolDALBase
    {
        private EmotionsPackDA _da;

        public List<EmotionTraceItemDAL> EmotionTraceItems { get { return _emotionTraceItems; } }

        public string _name;

        public string Name
        {
            get { return _name; }

            set { _name = value; }
        }

        readonly List<EmotionTraceItemDAL> _emotionTraceItems = new List<EmotionTraceItemDAL>();

        public EmotionsPackDAL(DbManager dbManager) : base(dbManager)
        {
        }

        /// <summary>
        /// Keeps the new record as the backing row, which Save and AddEmotionTraceItem need.
        /// </summary>
        public override object CreateNewDA(GoalDA goal)
        {
            return _da = new EmotionsPackDA { GoalId = goal.Id, Name = _name };
        }

        public void Save()
        {
            _da.Name = _name;
            _dbManager.Context.InsertOrReplace(_da);
        }

        /// <summary>
        /// Returns false and leaves this object unchanged when no pack has that id.
        /// </summary>
        public bool Load(int id)
        {
            var da = _dbManager.Context.Find<EmotionsPackDA>(d => d.Id == id);
            if (da == null)
            {
                return false;
            }

            Load(da);
            return true;
        }

        public void Load(EmotionsPackDA emotionsPack)
        {
            _da = emotionsPack;
            _name = emotionsPack.Name;

            LoadEmotionTraceItems();
        }

        /// <summary>
        /// Does nothing if no row was created or loaded. Only the pack row is deleted, not its
        /// traced emotions.
        /// </summary>
        public void Remove()
        {
            if (_da != null)
            {
                _dbManager.Context.Delete<EmotionsPackDA>(_da.Id);
            }
        }

        public EmotionTraceItemDAL CreateNewEmotionTraceItem(string emotionName)
        {
            return new EmotionTraceItemDAL(emotionName, _dbManager);
        }

        /// <summary>
        /// The item is linked by the pack's Id, so the pack must already be inserted for the link
        /// to hold.
        /// </summary>
        public void AddEmotionTraceItem(EmotionTraceItemDAL emotionTraceItem)
        {
            _emotionTraceItems.Add(emotionTraceItem);
            _dbManager.Context.Insert(emotionTraceItem.CreateNewDA(_da));
        }

        /// <summary>
        /// Appends without clearing, so a second call repeats every item. Each item is built from
        /// its stored emotion name before it loads the rest of its row.
        /// </summary>
        public void LoadEmotionTraceItems()
        {
            foreach (EmotionTraceItemDA valueDa
                     in _dbManager.Context.Table<EmotionTraceItemDA>().Where(g => g.EmotionsPackId == _da.Id).ToArray())
            {
                var valueDal = new EmotionTraceItemDAL(valueDa.EmotionName, _dbManager);
                valueDal.Load(valueDa);

                _emotionTraceItems.Add(valueDal);
            }
        }
    }
}
