/*
 * Holds the periods shown on the main screen, each wrapping a record from MainDAL, plus the
 * selected period. Loading, adding and removing all change the observable collection, whose events
 * go straight to PeriodsCollectionChanged subscribers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CoachingOrganizer.Database.DataAccessLayer;

namespace CoachingOrganizer.Models
{
    public class MainModel
    {
        private readonly MainDAL _dal = new MainDAL();

        private PeriodModel _currentPeriod;
        public PeriodModel CurrentPeriod
        {
            get { return _currentPeriod; }
            // Raises CurrentPeriodChanged on every assignment, without comparing with the old
            // value.
            set { _currentPeriod = value; OnCurrentPeriodChanged(); }
        }

        public ObservableCollection<PeriodModel> _periods = new ObservableCollection<PeriodModel>();

        public IEnumerable<PeriodModel> Periods
        {
            get { return _periods; }
        }

        public event NotifyCollectionChangedEventHandler PeriodsCollectionChanged
        {
            // Handlers attach to the collection itself, so the sender they receive is the
            // collection, not this model.
            add { _periods.CollectionChanged += value; }
            remove { _periods.CollectionChanged -= value; }
        }

        public void PopulatePeriods()
        {
            _dal.LoadPeriods();

            foreach (var periodDAL in _dal.Periods)
                _periods.Add(new PeriodModel(periodDAL, true));
        }

        public void AddNewPeriod()
        {
            // Built in write mode, so its default dates, today and a week later, are copied into
            // the record before it is added.
            var periodDAL = _dal.CreateNewPeriod();
            var periodModel = new PeriodModel(periodDAL, false);
            _dal.AddPeriod(periodDAL);
            _periods.Add(periodModel);
        }

        public void RemovePeriod(PeriodModel periodModel)
        {
            periodModel.Remove();
            _periods.Remove(periodModel);
        }

        public event EventHandler CurrentPeriodChanged;

        protected virtual void OnCurrentPeriodChanged()
        {
            var handler = CurrentPeriodChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
