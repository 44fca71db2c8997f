/*
 * Entry point that opens the database through its own DbManager and keeps the list of periods;
 * every PeriodDAL it creates or loads shares that one connection.
 */
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer
{
	public class MainDAL
	{
		private readonly DbManager _dbManager = new DbManager();

		private readonly List<PeriodDAL> _periods = new List<PeriodDAL>();


		public List<PeriodDAL> Periods { get { return _periods; } }


		public PeriodDAL CreateNewPeriod()
		{
			return new PeriodDAL(_dbManager);
		}


		/// <summary>
		/// Inserts the period's new row, which gives it an Id, so goals can be added to it
		/// afterwards.
		/// </summary>
		public void AddPeriod(PeriodDAL period)
		{
			_periods.Add(period);
			_dbManager.Context.Insert(period.CreateNewDA());
		}


		public void LoadPeriods()
		{
			foreach(var periodDa in _dbManager.Context.Table<PeriodDA>().ToArray())
			{
				var period = new PeriodDAL(_dbManager);
				period.Load(periodDa);
				_periods.Add(period);
			}
		}
	}
}
