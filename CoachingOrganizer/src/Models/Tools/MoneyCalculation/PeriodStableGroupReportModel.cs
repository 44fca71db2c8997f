using System.Collections.Generic;
using System.Linq;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    /// <summary>
    /// Report group over a given set of stable items, each counting its share of the span.
    /// </summary>
    public class PeriodStableGroupReportModel : PeriodGroupReportModelBase
    {
        private readonly IEnumerable<StableMoneyFlowItemModel> _items;
        private readonly PeriodReportModel _upperModel;

        public PeriodStableGroupReportModel(string name, int sign, IEnumerable<StableMoneyFlowItemModel> items, PeriodReportModel upperModel)
            : base(name, sign)
        {
            _items = items;
            _upperModel = upperModel;
        }

        public override decimal GetAmount()
        {
            return _items.Select(i => i.GetPeriodAmount(_upperModel.StartDate, _upperModel.FinishDate)).Sum();
        }
    }
}
