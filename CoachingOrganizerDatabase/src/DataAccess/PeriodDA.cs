/*
 * Table row for a period: an auto-numbered Id with Start and Finish times.
 */
using System;
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class PeriodDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public DateTime Start { get; set; }

		public DateTime Finish { get; set; }
	}
}
