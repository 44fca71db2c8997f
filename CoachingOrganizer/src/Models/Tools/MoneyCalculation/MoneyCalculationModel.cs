/*
 * Models a money-calculation tool: a date range plus incomes and spendings that share one DAL
 * object, and a report built over the whole model. In load mode the constructor reads the range
 * from the DAL; otherwise it writes its defaults, today through seven days later, into the DAL.
 * The date setters change only the fields, so UpdateDAL must run before SaveToDAL for a changed
 * range to be stored. Items are not loaded until PopulateMoneyFlowItems is called.
 */
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;
using System;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public class MoneyCalculationModel : ToolModelBase
    {
        private readonly MoneyCalculationDAL _dal;
    
        private readonly IncomesModel _incomes;
    
        public IncomesModel Incomes
        {
            get { return _incomes; }
        }
    
        private readonly SpentsModel _spents;
    
        public SpentsModel Spents
        {
            get { return _spents; }
        }
    
        private readonly ReportModel _report;
    
        public ReportModel Report
        {
            get { return _report; }
        }
    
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
    
        public MoneyCalculationModel(MoneyCalculationDAL dal, bool isLoadMode)
        {
            _dal = dal;
            // Incomes and spendings get the same DAL; each filters its items from it by its own
            // Sign.
            _incomes = new IncomesModel(dal, isLoadMode);
            _spents = new SpentsModel(dal, isLoadMode);

            // The report is given this model and is created before the dates are read from the DAL
            // below.
            _report = new ReportModel(this);

            if (isLoadMode)
            {
                // Load mode: a new range is taken from the stored Start and Finish, replacing the
                // defaults.
                UpdateFromDAL();
            }
            else
            {
                // New tool: the default range, for example today and today plus seven days, is
                // written into the DAL.
                UpdateDAL();
            }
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
    
        /// <summary>
        /// Not called by the constructor; each call reloads the stored items, so a second call
        /// lists each item once.
        /// </summary>
        public void PopulateMoneyFlowItems()
        {
            // The DAL reloads its values first so both flows build their models from the freshly
            // loaded lists.
            _dal.LoadValues();
            _incomes.PopulateMoneyFlowItems();
            _spents.PopulateMoneyFlowItems();
        }
    
        public void SaveToDAL()
        {
            // Saves only what the DAL already holds; field changes need UpdateDAL first.
            _dal.Save();
        }
    
        public override void Remove()
        {
            // Deletion goes through the DAL; the item collections are left as they are.
            _dal.Remove();
        }
    
        public void AddNewStableIncome(string name)
        {
            _incomes.AddNewStableMoneyFlowItem(name);
        }
    
        public void AddNewOccasionalIncome(string name)
        {
            _incomes.AddNewOccasionalMoneyFlowItem(name);
        }
    
        public void AddNewStableSpent(string name)
        {
            _spents.AddNewStableMoneyFlowItem(name);
        }
    
        public void AddNewOccasionalSpent(string name)
        {
            _spents.AddNewOccasionalMoneyFlowItem(name);
        }
    }
}
