/*
 * Table row for a single-time money item, tied to its calculation by MoneyCalculationId, with
 * name, decimal amount, time and Sign.
 */
using System;
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class OccasionalMoneyFlowItemDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int MoneyCalculationId { get; set; }

		public string Name { get; set; }

		public decimal Amount { get; set; }

		public DateTime Time { get; set; }

		public int Sign { get; set; }
	}
}
