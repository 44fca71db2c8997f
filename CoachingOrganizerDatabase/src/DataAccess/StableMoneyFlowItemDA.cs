/*
 * Table row for a money item tied to its calculation by MoneyCalculationId, holding name, decimal
 * amount, Sign, a PeriodDays value and a Start–Finish span.
 */
using System;
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class StableMoneyFlowItemDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int MoneyCalculationId { get; set; }

		public string Name { get; set; }

		public decimal Amount { get; set; }

		public double PeriodDays { get; set; }

		public DateTime Start { get; set; }

		public DateTime Finish { get; set; }

		public int Sign { get; set; }
	}
}
