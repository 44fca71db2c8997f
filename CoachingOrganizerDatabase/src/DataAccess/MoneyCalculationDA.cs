/*
 * Table row for a money calculation, tied to a goal by GoalId and spanning Start to Finish.
 */
using System;
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class MoneyCalculationDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int GoalId { get; set; }

		public DateTime Start { get; set; }

		public DateTime Finish { get; set; }
	}
}
