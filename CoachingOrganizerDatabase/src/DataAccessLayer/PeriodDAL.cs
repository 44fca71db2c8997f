/*
 * Wraps one period row and the goals under it. The row comes from CreateNewDA, which
 * MainDAL.AddPeriod inserts, or from Load, which also rebuilds Goals from the rows whose PeriodId
 * matches. Save writes Start and Finish back over that same row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer
{
	public class PeriodDAL
	{
		private readonly DbManager _dbManager;
		private PeriodDA _da;
		public DateTime _start;
		public DateTime _finish;
		private readonly List<GoalDAL> _goals = new List<GoalDAL>();


		#region Editable properties

		public List<GoalDAL> Goals { get { return _goals; } }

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

		#endregion


		public PeriodDAL(DbManager dbManager)
		{
			_dbManager = dbManager;
		}


		/// <summary>
		/// Builds the row from the current Start and Finish and keeps it as _da, so set those
		/// first; Save later updates this same object.
		/// </summary>
		public PeriodDA CreateNewDA()
		{
			return _da = new PeriodDA
			{
				Start = _start,
				Finish = _finish
			};
		}


		public void Save()
		{
			_da.Start = _start;
			_da.Finish = _finish;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var periodDa = _dbManager.Context.Find<PeriodDA>(da => da.Id == id);
			if(periodDa == null)
				return false;

			Load(periodDa);
			return true;
		}


		public void Load(PeriodDA period)
		{
			_da = period;

			_start = period.Start;
			_finish = period.Finish;

			LoadGoals();
		}


		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<PeriodDA>(_da.Id);
		}


		#region Period's inner objects

		public GoalDAL CreateNewGoal()
		{
			return new GoalDAL(_dbManager);
		}


		/// <summary>
		/// Needs this period's row to be inserted already, since the goal takes its Id as PeriodId.
		/// </summary>
		public void AddGoal(GoalDAL goal)
		{
			_goals.Add(goal);
			_dbManager.Context.Insert(goal.CreateNewDA(_da));
		}


		/// <summary>
		/// Replaces the goals held with the stored ones.
		/// </summary>
		public void LoadGoals()
		{
			// Clearing first means calling this twice does not list goals twice.
			_goals.Clear();
			foreach(var goalDa in _dbManager.Context.Table<GoalDA>().Where(g => g.PeriodId == _da.Id).ToArray())
			{
				var goal = new GoalDAL(_dbManager);
				goal.Load(goalDa);
				_goals.Add(goal);
			}
		}

		#endregion
	}
}
