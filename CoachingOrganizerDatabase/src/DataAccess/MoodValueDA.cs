/*
 * Table row for one mood reading, tied to its mood level by MoodLevelId, with a time and a value.
 */
using System;
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class MoodValueDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int MoodLevelId { get; set; }

		public DateTime Time { get; set; }

		public double Value { get; set; }
	}
}
