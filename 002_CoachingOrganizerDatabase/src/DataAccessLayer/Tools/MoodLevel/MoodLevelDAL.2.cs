using System;
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel
{
    public class MoodLevelDAL : ToolDALBase
    {
        private MoodLevelDA _da;

        public DateTime _start;

        public DateTime _finish;

        private TimeSpan _period;

        public DateTime Start
        {
            get { return _start; }

            set { _start = value; }
        }

        public DateTime Finish
        {
            get { return _finish; }

            set { _finish = value; }
        }

        public TimeSpan Period
        {
            get { return _period; }

            set { _period = value; }
        }

        public List<MoodValueDAL> Values { get { return _values; } }

        readonly List<MoodValueDAL> _values = new List<MoodValueDAL>();

        public MoodLevelDAL(DbManager dbManager) : base(dbManager)
        {
        }

        /// <summary>
        /// Keeps the new record as this object's backing row, so Save and AddValue need this or
        /// Load to have run first. The period is stored as minutes, so 1.5 hours becomes 90.
        /// </summary>
        public override object CreateNewDA(GoalDA goal)
        {
            return _da = new MoodLevelDA
            {
                GoalId = goal.Id,
                Start = _start,
                Finish = _finish,
                PeriodMinutes = _period.TotalMinutes,
            };
        }

        /// <summary>
        /// Copies the current fields onto the backing row and writes it, inserting it if it has no
        /// row yet or replacing the row with the same key.
        /// </summary>
        public void Save()
        {
            _da.Start = _start;
            _da.Finish = _finish;
            _da.PeriodMinutes = _period.TotalMinutes;
            _dbManager.Context.InsertOrReplace(_da);
        }

        /// <summary>
        /// Returns false and leaves this object unchanged when no row has that id.
        /// </summary>
        public bool Load(int id)
        {
            var da = _dbManager.Context.Find<MoodLevelDA>(d => d.Id == id);
            if (da == null)
            {
                return false;
            }

            Load(da);
            return true;
        }

        public void Load(MoodLevelDA moodLevel)
        {
            _da = moodLevel;
            _start = moodLevel.Start;
            _finish = moodLevel.Finish;
            // Turns the stored minutes back into a span, so 90 becomes 1 h 30 min.
            _period = TimeSpan.FromMinutes(moodLevel.PeriodMinutes);

            LoadValues();
        }

        /// <summary>
        /// Does nothing if no row was ever created or loaded. It deletes only this period's row,
        /// not its readings.
        /// </summary>
        public void Remove()
        {
            if (_da != null)
            {
                _dbManager.Context.Delete<MoodLevelDA>(_da.Id);
            }
        }

        public MoodValueDAL CreateNewValue()
        {
            return new MoodValueDAL(_dbManager);
        }

        /// <summary>
        /// The reading is linked by the period's Id, so the period row must already be inserted.
        /// </summary>
        public void AddValue(MoodValueDAL moodValue)
        {
            _values.Add(moodValue);
            _dbManager.Context.Insert(moodValue.CreateNewDA(_da));
        }

        /// <summary>
        /// Appends to the existing list without clearing it, so calling it again repeats every
        /// reading. ToArray reads all rows before any objects are built.
        /// </summary>
        public void LoadValues()
        {
            foreach (MoodValueDA valueDa
                     in _dbManager.Context.Table<MoodValueDA>().Where(g => g.MoodLevelId == _da.Id).ToArray())
            {
                var valueDal = new MoodValueDAL(_dbManager);
                valueDal.Load(valueDa);

                _values.Add(valueDal);
            }
        }
    }
}
