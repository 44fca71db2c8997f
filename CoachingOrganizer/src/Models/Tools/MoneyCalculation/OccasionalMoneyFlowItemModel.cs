/*
 * Wraps one stored occasional money flow entry with a name, an amount and a time, copying them to
 * and from its DAL. Unlike the other models here, SaveToDAL pushes the fields before saving.
 * Writing also stamps the DAL with the sign of the parent money flow model. The entry can test
 * whether its time falls inside a period.
 */
using System;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public class OccasionalMoneyFlowItemModel
    {
        private readonly OccasionalMoneyFlowItemDAL _dal;

        private readonly MoneyFlowModel _upperModel;
        private string _name;
        private decimal _amount;
        /// <summary>
        /// A new entry takes the moment the model is created; load mode overwrites it with the
        /// stored time.
        /// </summary>
        private DateTime _time = DateTime.Now;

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

        public DateTime Time
        {
            get { return _time;}
            set { _time = value;}
        }

        public OccasionalMoneyFlowItemModel(OccasionalMoneyFlowItemDAL dal, MoneyFlowModel upperModel, bool isLoadMode)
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

        public bool GetIsInPeriod(DateTime start, DateTime end)
        {
            // Both bounds are exclusive, so an entry timed exactly at start or at end returns
            // false.
            return (_time>start && _time<end);
        }

        public void UpdateDAL()
        {
            _dal.Name = _name;
            _dal.Amount = _amount;
            _dal.Time = _time;
            // The sign is taken from the parent on every write and is not read back by
            // UpdateFromDAL.
            _dal.Sign = _upperModel.Sign;
        }

        public void UpdateFromDAL()
        {
            _name = _dal.Name;
            _amount = _dal.Amount;
            _time = _dal.Time;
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
