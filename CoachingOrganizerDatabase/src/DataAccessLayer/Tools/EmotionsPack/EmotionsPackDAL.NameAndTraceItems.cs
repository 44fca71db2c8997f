using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack
{
    public partial class EmotionsPackDAL
    {
        public List<EmotionTraceItemDAL> EmotionTraceItems { get { return _emotionTraceItems; } }

        public string _name;

        public string Name
        {
            get { return _name; }

            set { _name = value; }
        }

        readonly List<EmotionTraceItemDAL> _emotionTraceItems = new List<EmotionTraceItemDAL>();

        /// <summary>
        /// Replaces the list, so a second call lists every item once. Each item is built from its
        /// stored emotion name before it loads the rest of its row.
        /// </summary>
        public void LoadEmotionTraceItems()
        {
            _emotionTraceItems.Clear();
            foreach (EmotionTraceItemDA emotionTraceItemDa
                     in _dbManager.Context.Table<EmotionTraceItemDA>().Where(g => g.EmotionsPackId == _da.Id).ToArray())
            {
                var emotionTraceItem = new EmotionTraceItemDAL(emotionTraceItemDa.EmotionName, _dbManager);
                emotionTraceItem.Load(emotionTraceItemDa);

                _emotionTraceItems.Add(emotionTraceItem);
            }
        }
    }
}
