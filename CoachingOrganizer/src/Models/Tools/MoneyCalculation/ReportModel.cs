using System;
using System.Collections.Generic;
using System.Linq;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    /// <summary>
    /// Splits the calculation's dates into report spans of the current size, one of which is
    /// current.
    /// </summary>
    public class ReportModel
    {
        private readonly MoneyCalculationModel _upperModel;

        private TimeSpan _currentReportPeriodSize = TimeSpan.FromDays(7);
        private PeriodReportModel _currentPeriodReport;

        /// <summary>
        /// A new size makes the first span of that size current.
        /// </summary>
        public TimeSpan CurrentReportPeriodSize
        {
            get { return _currentReportPeriodSize; }
            set
            {
                _currentReportPeriodSize = value;
                OnCurrentReportPeriodSizeChanged();
                CurrentPeriodReport = PeriodReports.FirstOrDefault();
            }
        }

        public PeriodReportModel CurrentPeriodReport
        {
            get { return _currentPeriodReport; }
            set
            {
                _currentPeriodReport = value;
                OnCurrentPeriodReportChanged();
            }
        }

        /// <summary>
        /// Consecutive spans from StartDate, the last one ending at FinishDate; built from the
        /// current dates on every read.
        /// </summary>
        public IEnumerable<PeriodReportModel> PeriodReports
        {
            get
            {
                var periodReports = new List<PeriodReportModel>();
                for (var start = _upperModel.StartDate; start < _upperModel.FinishDate; start += _currentReportPeriodSize)
                {
                    var finish = start + _currentReportPeriodSize;
                    periodReports.Add(new PeriodReportModel(start, finish < _upperModel.FinishDate ? finish : _upperModel.FinishDate, _upperModel));
                }
                return periodReports;
            }
        }

        public event EventHandler CurrentReportPeriodSizeChanged;

        public event EventHandler CurrentPeriodReportChanged;

        public ReportModel(MoneyCalculationModel upperModel)
        {
            _upperModel = upperModel;
        }

        protected virtual void OnCurrentReportPeriodSizeChanged()
        {
            var handler = CurrentReportPeriodSizeChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected virtual void OnCurrentPeriodReportChanged()
        {
            var handler = CurrentPeriodReportChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
