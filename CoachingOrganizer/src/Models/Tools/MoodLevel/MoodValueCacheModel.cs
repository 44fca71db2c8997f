using System;

namespace CoachingOrganizer.Models.Tools.MoodLevel
{
    /// <summary>
    /// One slot of a day: its time and the value entered, or null.
    /// </summary>
    public class MoodValueCacheModel
    {
        private DateTime _time;
        public DateTime Time { get { return _time; } set { _time = value; } }

        private double? _value;
        public double? Value { get { return _value; } set { _value = value; } }
    }
}
