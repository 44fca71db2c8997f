/*
 * Wraps one mood value record, a time and a number, with the same load-or-write constructor and
 * the same copy, save and remove steps as PeriodModel.
 */
using System;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;

namespace CoachingOrganizer.Models.Tools.MoodLevel
{
    public class MoodValueModel
    {
        private readonly MoodValueDAL _dal;

        private DateTime _time;
        public DateTime Time { get { return _time; } set { _time = value; } }

        private Double _value;
        public Double Value { get { return _value; } set { _value = value; } }

        public MoodValueModel(MoodValueDAL dal, bool isLoadMode)
        {
            _dal = dal;

            // In write mode the fields are still unset, so the record receives default(DateTime)
            // and 0.0 until UpdateDAL runs again.
            if (isLoadMode)
                UpdateFromDAL();
            else
                UpdateDAL();
        }

        public void UpdateDAL()
        {
            _dal.Time = _time;
            _dal.Value = _value;
        }

        public void UpdateFromDAL()
        {
            _time = _dal.Time;
            _value = _dal.Value;
        }

        public void SaveToDAL()
        {
            _dal.Save();
        }

        public void Remove()
        {
            _dal.Remove();
        }
    }
}
