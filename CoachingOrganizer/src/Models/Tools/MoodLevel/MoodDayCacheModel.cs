using System;
using System.Collections.Generic;
using System.Linq;

namespace CoachingOrganizer.Models.Tools.MoodLevel
{
    /// <summary>
    /// One day of a mood level as slots to fill in, one per Period from midnight; a slot holds the
    /// reading stored at its time, or null.
    /// </summary>
    public class MoodDayCacheModel
    {
        private readonly MoodLevelModel _upperModel;
        private readonly DateTime _date;
        private readonly List<MoodValueCacheModel> _values = new List<MoodValueCacheModel>();
        private readonly Dictionary<DateTime, MoodValueModel> _storedValues;

        public DateTime Date
        {
            get { return _date; }
        }

        public IEnumerable<MoodValueCacheModel> Values
        {
            get { return _values; }
        }

        public MoodDayCacheModel(DateTime date, MoodLevelModel upperModel)
        {
            _date = date;
            _upperModel = upperModel;

            _storedValues = upperModel.EnumerateDayValues(date).GroupBy(v => v.Time).ToDictionary(g => g.Key, g => g.First());
            for (var time = date; time < date.AddDays(1); time += upperModel.Period)
            {
                MoodValueModel stored;
                _values.Add(new MoodValueCacheModel
                {
                    Time = time,
                    Value = _storedValues.TryGetValue(time, out stored) ? stored.Value : null
                });
            }
        }

        /// <summary>
        /// A slot with a value that has no reading yet adds one to the level; a reading stored
        /// before takes the slot's value.
        /// </summary>
        public void UpdateDAL()
        {
            foreach (var value in _values.Where(v => v.Value.HasValue))
            {
                MoodValueModel stored;
                if (_storedValues.TryGetValue(value.Time, out stored))
                {
                    stored.Value = value.Value.Value;
                    stored.UpdateDAL();
                }
                else
                {
                    _storedValues[value.Time] = _upperModel.AddNewValue(value.Time, value.Value.Value);
                }
            }
        }

        public void SaveToDAL()
        {
            foreach (var stored in _storedValues.Values)
                stored.SaveToDAL();
        }
    }
}
