/*
 * Wraps one period record from the data layer, keeping start and finish dates and an observable
 * list of goals. Date changes stay in memory until UpdateDAL copies them into the record and
 * SaveToDAL persists it. Goals follow the same pattern as periods in MainModel: each goal model
 * wraps its own record, and adding or removing touches the record before the collection raises its
 * event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CoachingOrganizer.Database.DataAccessLayer;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;

namespace CoachingOrganizer.Models
{
    public class PeriodModel
    {
        private readonly PeriodDAL _dal;

        private GoalModel _currentGoal;
        public GoalModel CurrentGoal
        {
            get { return _currentGoal; }
            set { _currentGoal = value; OnCurrentGoalChanged(); }
        }

        public ObservableCollection<GoalModel> _goals = new ObservableCollection<GoalModel>();

        public IEnumerable<GoalModel> Goals
        {
            get { return _goals; }
        }

        /// <summary>
        /// These defaults matter only when the period is created rather than loaded; a new period
        /// runs from today to a week later.
        /// </summary>
        private DateTime _startDate = DateTime.Today;
        public DateTime StartDate { get { return _startDate; } set { _startDate = value; } }

        private DateTime _finishDate = DateTime.Today.AddDays(7);
        public DateTime FinishDate { get { return _finishDate; } set { _finishDate = value; } }

        public event NotifyCollectionChangedEventHandler GoalsCollectionChanged
        {
            add { _goals.CollectionChanged += value; }
            remove { _goals.CollectionChanged -= value; }
        }

        public PeriodModel(PeriodDAL dal, bool isLoadMode)
        {
            _dal = dal;

            // Load mode reads the record's dates over the defaults; otherwise the defaults are
            // written into the record.
            if (isLoadMode)
                UpdateFromDAL();
            else
                UpdateDAL();
        }

        public void UpdateDAL()
        {
            _dal.Start = _startDate;
            _dal.Finish = _finishDate;
        }

        public void UpdateFromDAL()
        {
            _startDate = _dal.Start;
            _finishDate = _dal.Finish;
        }

        public void SaveToDAL()
        {
            _dal.Save();
        }

        public void Remove()
        {
            _dal.Remove();
        }

        /// <summary>
        /// Goals are loaded again from the period record, as in MainModel.PopulatePeriods, and
        /// replace the ones held, so repeated calls hold each goal once.
        /// </summary>
        public void PopulateGoals()
        {
            _dal.LoadGoals();
            // Clear raises a Reset event before the Add events for the reloaded goals.
            _goals.Clear();
            foreach (var goalDAL in _dal.Goals)
                _goals.Add(new GoalModel(goalDAL, true));
        }

        public void AddNewGoal(String title)
        {
            var goalDAL = _dal.CreateNewGoal();
            // The object initializer assigns Title only after the GoalModel constructor has run,
            // so the title is also set on goalDAL directly before the record is added.
            var goalModel = new GoalModel(goalDAL, false) { Title = title };
            goalDAL.Title = title;
            _dal.AddGoal(goalDAL);
            _goals.Add(goalModel);
        }

        public void RemoveGoal(GoalModel goalModel)
        {
            goalModel.Remove();
            _goals.Remove(goalModel);
        }

        public event EventHandler CurrentGoalChanged;

        protected virtual void OnCurrentGoalChanged()
        {
            var handler = CurrentGoalChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
