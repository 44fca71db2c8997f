using System;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel
{
    public class MoodValueDAL
    {
        private readonly DbManager _dbManager;

        private MoodValueDA _da;

        private DateTime _time;

        private double _value;

        public DateTime Time
        {
            get { return _time; }

            set { _time = value; }
        }

        public double Value
        {
            get { return _value; }

            set { _value = value; }
        }

        public MoodValueDAL(DbManager dbManager)
        {
            _dbManager = dbManager;
        }

        /// <summary>
        /// Only the link to the period is set here. Time and value reach the row through Save.
        /// </summary>
        public MoodValueDA CreateNewDA(MoodLevelDA moodLevel)
        {
            return _da = new MoodValueDA { MoodLevelId = moodLevel.Id };
        }

        /// <summary>
        /// Needs CreateNewDA or Load to have run first, because it writes through the backing row.
        /// </summary>
        public void Save()
        {
            _da.Time = _time;
            _da.Value = _value;
            _dbManager.Context.InsertOrReplace(_da);
        }

        /// <summary>
        /// Returns false and leaves the fields as they are when no reading has that id.
        /// </summary>
        public bool Load(int id)
        {
            var da = _dbManager.Context.Find<MoodValueDA>(d => d.Id == id);
            if (da == null)
            {
                return false;
            }

            Load(da);
            return true;
        }

        public void Load(MoodValueDA moodValue)
        {
            _da = moodValue;
            _time = _da.Time;
            _value = _da.Value;
        }

        /// <summary>
        /// Does nothing if this reading was never created or loaded.
        /// </summary>
        public void Remove()
        {
            if (_da != null)
            {
                _dbManager.Context.Delete<MoodValueDA>(_da.Id);
            }
        }
    }
}
