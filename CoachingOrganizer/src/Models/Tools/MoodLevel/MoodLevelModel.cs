using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;

namespace CoachingOrganizer.Models.Tools.MoodLevel
{
    /// <summary>
    /// Mood level tool: timed readings over a range of days, entered day by day in slots of one
    /// Period each.
    /// </summary>
    public class MoodLevelModel : ToolModelBase
    {
        private readonly MoodLevelDAL _dal;

        private readonly ObservableCollection<MoodValueModel> _values = new ObservableCollection<MoodValueModel>();
        private readonly List<MoodDayCacheModel> _days = new List<MoodDayCacheModel>();
        private MoodDayCacheModel _selectedDay;

        private DateTime _startDate = DateTime.Today;

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        private DateTime _finishDate = DateTime.Today.AddDays(7);

        public DateTime FinishDate
        {
            get { return _finishDate; }
            set { _finishDate = value; }
        }

        /// <summary>
        /// The length of one slot of a day; an hour gives 24 slots.
        /// </summary>
        private TimeSpan _period = TimeSpan.FromHours(1);

        public TimeSpan Period
        {
            get { return _period; }
            set { _period = value; }
        }

        public IEnumerable<MoodDayCacheModel> Days
        {
            get { return _days; }
        }

        public MoodDayCacheModel SelectedDay
        {
            get { return _selectedDay; }
            set
            {
                _selectedDay = value;
                OnSelectedDayChanged();
            }
        }

        public event EventHandler SelectedDayChanged;

        public event NotifyCollectionChangedEventHandler ValuesCollectionChanged
        {
            add { _values.CollectionChanged += value; }
            remove { _values.CollectionChanged -= value; }
        }

        public MoodLevelModel(MoodLevelDAL dal, bool isLoadMode)
        {
            _dal = dal;

            if (isLoadMode)
            {
                UpdateFromDAL();
            }
            else
            {
                UpdateDAL();
            }
        }

        public void UpdateDAL()
        {
            _dal.Start = _startDate;
            _dal.Finish = _finishDate;
            _dal.Period = _period;
        }

        public void UpdateFromDAL()
        {
            _startDate = _dal.Start;
            _finishDate = _dal.Finish;
            _period = _dal.Period;
        }

        public void SaveToDAL()
        {
            _dal.Save();
        }

        public override void Remove()
        {
            _dal.Remove();
        }

        /// <summary>
        /// Builds the readings from the DAL and one day for each date from StartDate to
        /// FinishDate; a second call replaces them rather than adding copies.
        /// </summary>
        public void PopulateValues()
        {
            _values.Clear();
            foreach (var valueDal in _dal.Values)
                _values.Add(new MoodValueModel(valueDal, true));

            _days.Clear();
            for (var date = _startDate.Date; date <= _finishDate.Date; date = date.AddDays(1))
                _days.Add(new MoodDayCacheModel(date, this));
        }

        public IEnumerable<MoodValueModel> EnumerateDayValues(DateTime date)
        {
            return _values.Where(v => v.Time.Date == date).OrderBy(v => v.Time);
        }

        /// <summary>
        /// Stores a new reading at once, so it is linked to this level.
        /// </summary>
        public MoodValueModel AddNewValue(DateTime time, double value)
        {
            var valueDal = _dal.CreateNewValue();
            var valueModel = new MoodValueModel(valueDal, false) { Time = time, Value = value };
            valueModel.UpdateDAL();
            _dal.AddValue(valueDal);
            _values.Add(valueModel);
            return valueModel;
        }

        protected virtual void OnSelectedDayChanged()
        {
            var handler = SelectedDayChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
