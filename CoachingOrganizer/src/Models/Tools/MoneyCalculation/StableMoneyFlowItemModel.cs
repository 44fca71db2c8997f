using System;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    /// <summary>
    /// One stable income or spending entry that repeats every Period; a new item repeats every
    /// month.
    /// </summary>
    public class StableMoneyFlowItemModel
    {
        /// <summary>
        /// A month is thirty days, as in the report's period sizes.
        /// </summary>
        private static readonly TimeSpan MonthPeriod = TimeSpan.FromDays(30);

        private readonly StableMoneyFlowItemDAL _dal;

        private readonly MoneyFlowModel _upperModel;
        private string _name;
        private decimal _amount;
        private TimeSpan _period = MonthPeriod;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public TimeSpan Period
        {
            get { return _period; }
            set { _period = value; }
        }

        public StableMoneyFlowItemModel(StableMoneyFlowItemDAL dal, MoneyFlowModel upperModel, bool isLoadMode)
        {
            _dal = dal;
            _upperModel = upperModel;

            if (isLoadMode)
            {
                UpdateFromDAL();
            }
            else
            {
                UpdateDAL();
            }
        }

        public void SetMonthPeriod()
        {
            _period = MonthPeriod;
        }

        public bool GetIsMonthPeriod()
        {
            return _period == MonthPeriod;
        }

        /// <summary>
        /// The item's share of the span: 3000 a month over a 7-day span gives 700.
        /// </summary>
        public decimal GetPeriodAmount(DateTime start, DateTime end)
        {
            return _amount * (end - start).Ticks / _period.Ticks;
        }

        /// <summary>
        /// The sign comes from the owning flow, as for occasional items.
        /// </summary>
        public void UpdateDAL()
        {
            _dal.Name = _name;
            _dal.Amount = _amount;
            _dal.Period = _period;
            _dal.Sign = _upperModel.Sign;
        }

        public void UpdateFromDAL()
        {
            _name = _dal.Name;
            _amount = _dal.Amount;
            _period = _dal.Period;
        }

        public void SaveToDAL()
        {
            UpdateDAL();
            _dal.Save();
        }

        public void Remove()
        {
            _dal.Remove();
        }
    }
}
