/*
 * Manages a goal's money tool and its regular and one-off flow items, each as a working copy of
 * one SQLite row. A MoneyCalculationDAL is bound to its row by CreateNewDA or Load;
 * GoalDAL.LoadTools uses Load, which then rebuilds both item lists from rows whose
 * MoneyCalculationId matches. Items follow the same cycle: CreateNewDA or Load binds the row,
 * property setters change only fields, and Save copies the fields into the row and writes it with
 * InsertOrReplace. Each object keeps the DbManager it was built with, and the calculation passes
 * its own DbManager to every item it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation
{
	/// <summary>
	/// Money tool holding regular and one-off flow items over a date range.
	/// </summary>
	public class MoneyCalculationDAL : ToolDALBase
	{
		/// <summary>
		/// Null until CreateNewDA or Load runs, so until then Save throws and Remove does nothing.
		/// </summary>
		private MoneyCalculationDA _da;
		private readonly List<StableMoneyFlowItemDAL> _stableItems = new List<StableMoneyFlowItemDAL>();
		private readonly List<OccasionalMoneyFlowItemDAL> _occasionalItems = new List<OccasionalMoneyFlowItemDAL>();
		public DateTime _start;
		public DateTime _finish;
		private TimeSpan _period;


		#region Editable properties

		public DateTime Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public DateTime Finish
		{
			get { return _finish; }
			set { _finish = value; }
		}

		public List<StableMoneyFlowItemDAL> StableItems { get { return _stableItems; } }

		public List<OccasionalMoneyFlowItemDAL> OccasionalItems { get { return _occasionalItems; } }

		#endregion
		

		public MoneyCalculationDAL(DbManager dbManager)
			: base(dbManager)
		{
		}


		/// <summary>
		/// Start and Finish must be set before this call so the inserted row carries them.
		/// </summary>
		public override object CreateNewDA(GoalDA goal)
		{
			// goal.Id is read at this moment, so the goal row must already be inserted;
			// GoalDAL.AddTool inserts the returned row right away.
			return _da = new MoneyCalculationDA
			{
				GoalId = goal.Id,
				Start = _start,
				Finish = _finish
			};
		}


		/// <summary>
		/// Writes only Start and Finish; the items in the two lists are not saved here, because
		/// each item has its own Save.
		/// </summary>
		public void Save()
		{
			_da.Start = _start;
			_da.Finish = _finish;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			// Find with a predicate gives null when no row matches, which turns into false here
			// instead of an exception.
			var moneyCalculationDa = _dbManager.Context.Find<MoneyCalculationDA>(da => da.Id == id);
			if(moneyCalculationDa == null)
				return false;

			Load(moneyCalculationDa);
			return true;
		}


		public void Load(MoneyCalculationDA moneyCalculation)
		{
			// Keeping the given row means a later Save replaces the row with the same Id instead
			// of adding a new one.
			_da = moneyCalculation;

			_start = moneyCalculation.Start;
			_finish = moneyCalculation.Finish;

			// Reloading the items drops any item objects already in the lists, including ones
			// whose edits were never saved.
			LoadValues();
		}


		/// <summary>
		/// Flow item rows that point at this calculation are kept.
		/// </summary>
		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<MoneyCalculationDA>(_da.Id);
		}


		#region MoneyCalculation's inner objects

		/// <summary>
		/// The new item is not linked to anything until AddStableItem creates and inserts its row.
		/// </summary>
		public StableMoneyFlowItemDAL CreateNewStableItem()
		{
			return new StableMoneyFlowItemDAL(_dbManager);
		}


		public OccasionalMoneyFlowItemDAL CreateNewOccasionalItem()
		{
			return new OccasionalMoneyFlowItemDAL(_dbManager);
		}


		/// <summary>
		/// The calculation row must be inserted first, or items link to Id 0.
		/// </summary>
		public void AddStableItem(StableMoneyFlowItemDAL moneyFlowItem)
		{
			_stableItems.Add(moneyFlowItem);
			// The row goes in with only its link set; Insert fills in its auto-increment Id, so
			// the item's later Save replaces this row instead of adding a second one.
			_dbManager.Context.Insert(moneyFlowItem.CreateNewDA(_da));
		}


		/// <summary>
		/// Follows the same order as AddStableItem: the item is kept in the list first and its bare
		/// row is inserted next.
		/// </summary>
		public void AddOccasionalItem(OccasionalMoneyFlowItemDAL moneyFlowItem)
		{
			_occasionalItems.Add(moneyFlowItem);
			_dbManager.Context.Insert(moneyFlowItem.CreateNewDA(_da));
		}


		/// <summary>
		/// Loads regular items first and then one-off ones; each call replaces the lists.
		/// </summary>
		public void LoadValues()
		{
			_stableItems.Clear();
			_occasionalItems.Clear();

			// The filter reads _da.Id, so this needs a bound row; Load sets _da before it calls
			// this method.
			foreach(var stableItemDa in _dbManager.Context.Table<StableMoneyFlowItemDA>().Where(g => g.MoneyCalculationId == _da.Id).ToArray())
			{
				var stableItem = new StableMoneyFlowItemDAL(_dbManager);
				stableItem.Load(stableItemDa);
				_stableItems.Add(stableItem);
			}

			foreach(var occasionalItemDa in _dbManager.Context.Table<OccasionalMoneyFlowItemDA>().Where(g => g.MoneyCalculationId == _da.Id).ToArray())
			{
				var occasionalItem = new OccasionalMoneyFlowItemDAL(_dbManager);
				occasionalItem.Load(occasionalItemDa);
				_occasionalItems.Add(occasionalItem);
			}
		}

		#endregion
	}

	/// <summary>
	/// One income or spending event at a single time.
	/// </summary>
	public class OccasionalMoneyFlowItemDAL
	{
		private readonly DbManager _dbManager;
		private OccasionalMoneyFlowItemDA _da;
		private string _name;
		private decimal _amount;
		private DateTime _time;
		/// <summary>
		/// Copied to and from the row as given; nothing in this class checks its value.
		/// </summary>
		private int _sign;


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
			get { return _time; }
			set { _time = value; }
		}

		public int Sign
		{
			get { return _sign; }
			set { _sign = value; }
		}


		public OccasionalMoneyFlowItemDAL(DbManager dbManager)
		{
			_dbManager = dbManager;
		}


		/// <summary>
		/// Holds only the link; values are written when Save is called.
		/// </summary>
		public OccasionalMoneyFlowItemDA CreateNewDA(MoneyCalculationDA moneyCalculation)
		{
			return _da = new OccasionalMoneyFlowItemDA
			{
				MoneyCalculationId = moneyCalculation.Id
			};
		}


		/// <summary>
		/// Requires CreateNewDA or Load first.
		/// </summary>
		public void Save()
		{
			_da.Name = _name;
			_da.Amount = _amount;
			_da.Time = _time;
			_da.Sign = _sign;

			// Until Save runs, the row inserted by AddOccasionalItem holds default values for
			// name, amount, time and sign.
			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var occasionalMoneyFlowItemDa = _dbManager.Context.Find<OccasionalMoneyFlowItemDA>(da => da.Id == id);
			if(occasionalMoneyFlowItemDa == null)
				return false;

			Load(occasionalMoneyFlowItemDa);
			return true;
		}


		public void Load(OccasionalMoneyFlowItemDA occasionalMoneyFlowItem)
		{
			// Only the fields are copied; later setter calls do not reach the row until Save.
			_da = occasionalMoneyFlowItem;

			_name = _da.Name;
			_amount = _da.Amount;
			_time = _da.Time;
			_sign = _da.Sign;
		}


		public void Remove()
		{
			// Deletes by Id only; MoneyCalculationDAL.OccasionalItems keeps this object until the
			// caller removes it from the list.
			if(_da != null)
				_dbManager.Context.Delete<OccasionalMoneyFlowItemDA>(_da.Id);
		}
	}

	/// <summary>
	/// Regular flow of Amount that repeats every Period between Start and Finish.
	/// </summary>
	public class StableMoneyFlowItemDAL
	{
		private readonly DbManager _dbManager;
		private StableMoneyFlowItemDA _da;
		private string _name;
		private decimal _amount;
		private TimeSpan _period;
		public DateTime _start;
		public DateTime _finish;
		private int _sign;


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

		public DateTime Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public DateTime Finish
		{
			get { return _finish; }
			set { _finish = value; }
		}


		public int Sign
		{
			get { return _sign; }
			set { _sign = value; }
		}


		public StableMoneyFlowItemDAL(DbManager dbManager)
		{
			_dbManager = dbManager;
		}


		public StableMoneyFlowItemDA CreateNewDA(MoneyCalculationDA moneyCalculation)
		{
			return _da = new StableMoneyFlowItemDA
			{
				MoneyCalculationId = moneyCalculation.Id
			};
		}


		/// <summary>
		/// Period is stored as days; seven days is saved as 7.0.
		/// </summary>
		public void Save()
		{
			_da.Name = _name;
			_da.Amount = _amount;
			// TotalDays keeps parts of a day, so a period of 36 hours is stored as 1.5.
			_da.PeriodDays = _period.TotalDays;
			_da.Start = _start;
			_da.Finish = _finish;
			_da.Sign = _sign;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var stableMoneyFlowItemDa = _dbManager.Context.Find<StableMoneyFlowItemDA>(da => da.Id == id);
			if(stableMoneyFlowItemDa == null)
				return false;

			Load(stableMoneyFlowItemDa);
			return true;
		}


		public void Load(StableMoneyFlowItemDA stableMoneyFlowItem)
		{
			_da = stableMoneyFlowItem;

			_name = _da.Name;
			_amount = _da.Amount;
			_sign = _da.Sign;
			// Turns the stored days back into a TimeSpan, so 0.5 becomes 12 hours.
			_period = TimeSpan.FromDays(_da.PeriodDays);
			_start = _da.Start;
			_finish = _da.Finish;
		}


		public void Remove()
		{
			// As with the one-off item, the object stays in MoneyCalculationDAL.StableItems after
			// its row is deleted.
			if(_da != null)
				_dbManager.Context.Delete<StableMoneyFlowItemDA>(_da.Id);
		}
	}
}
