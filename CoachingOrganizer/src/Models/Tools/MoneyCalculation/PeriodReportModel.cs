/*
 * Reports one span of the owning calculation's money flows, with start and finish dates fixed at
 * construction. Each total is the flow's GetValueForPeriod over those dates, with false as its
 * last argument. Groups are built per item name: every stable item of a flow counts in any span,
 * but occasional items count only when GetIsInPeriod places them inside this one. Stable groups
 * keep this report and read its StartDate and FinishDate when asked for their amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    /// <summary>
    /// The report of one span: the flows' totals and one group per item name.
    /// </summary>
    public class PeriodReportModel
    {
        private readonly MoneyCalculationModel _upperModel;
        private readonly DateTime _startDate;
        private readonly DateTime _finishDate;

        public DateTime StartDate
        {
            get { return _startDate; }
        }

        public DateTime FinishDate
        {
            get { return _finishDate; }
        }

        public PeriodReportModel(DateTime startDate, DateTime finishDate, MoneyCalculationModel upperModel)
        {
            _startDate = startDate;
            _finishDate = finishDate;
            _upperModel = upperModel;
        }

        public decimal GetTotalIncomes()
        {
            return _upperModel.Incomes.GetValueForPeriod(_startDate, _finishDate, false);
        }

        public decimal GetTotalSpents()
        {
            return _upperModel.Spents.GetValueForPeriod(_startDate, _finishDate, false);
        }

        public IEnumerable<PeriodGroupReportModelBase> EnumerateIncomesGroups()
        {
            return EnumerateGroups(_upperModel.Incomes);
        }

        public IEnumerable<PeriodGroupReportModelBase> EnumerateSpentsGroups()
        {
            return EnumerateGroups(_upperModel.Spents);
        }

        /// <summary>
        /// Stable items count in every span; occasional ones only inside it.
        /// </summary>
        private IEnumerable<PeriodGroupReportModelBase> EnumerateGroups(MoneyFlowModel flow)
        {
            // Items sharing a Name fall into one group; the cast gives the stable sequence the
            // base element type that Concat below needs.
            var stableGroups = flow.StableItems.GroupBy(i => i.Name)
                .Select(g => (PeriodGroupReportModelBase)new PeriodStableGroupReportModel(g.Key, flow.Sign, g.ToArray(), this));
            var occasionalGroups = flow.OccasionalItems.Where(i => i.GetIsInPeriod(_startDate, _finishDate)).GroupBy(i => i.Name)
                .Select(g => new PeriodOccasionalGroupReportModel(g.Key, flow.Sign, g.ToArray(), this));
            // ToArray runs both queries once, stable groups first, so enumerating the result later
            // does not rebuild the groups or rerun the period filter.
            return stableGroups.Concat(occasionalGroups).ToArray();
        }
    }
}
