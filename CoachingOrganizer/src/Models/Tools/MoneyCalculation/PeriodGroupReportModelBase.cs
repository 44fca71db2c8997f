/*
 * Base for a named group in a period report. It fixes a name and an integer sign at construction
 * and leaves computing the group's amount to derived classes through GetAmount.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public abstract class PeriodGroupReportModelBase
    {
        private readonly string _name;
        private readonly int _sign;

        public string Name
        {
            get { return _name; }
        }

        public int Sign
        {
            get { return _sign; }
        }

        public abstract decimal GetAmount();

        public PeriodGroupReportModelBase(string name, int sign)
        {
            _name = name;
            _sign = sign;
        }
    }
}
