/*
 * Reports a period group made of occasional money flow items, whose amount is the sum of the
 * items' amounts.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public class PeriodOccasionalGroupReportModel : PeriodGroupReportModelBase
    {
        private readonly IEnumerable<OccasionalMoneyFlowItemModel> _items;
        private readonly PeriodReportModel _upperModel;

        public PeriodOccasionalGroupReportModel(string name, int sign, IEnumerable<OccasionalMoneyFlowItemModel> items, PeriodReportModel upperModel) 
            : base(name, sign)
        {
            _items = items;
            _upperModel = upperModel;
        }

        /// <summary>
        /// Enumerates the stored sequence on each call, so a deferred query runs again every time.
        /// The sign is not applied, and a group with no items gives 0.
        /// </summary>
        public override decimal GetAmount()
        {
            return _items.Select(i=>i.Amount).Sum();
        }
    }
}
