using System;
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	/// <summary>
	/// Row for one mood tracking tool of a goal; its readings are MoodValueDA rows.
	/// </summary>
	public class MoodLevelDA
	{
		[AutoIncrement, PrimaryKey]
		public int Id { get; set; }

		public int GoalId { get; set; }

		public DateTime Start { get; set; }

		public DateTime Finish { get; set; }

		/// <summary>
		/// The length of one reading slot in minutes, written by MoodLevelDAL.
		/// </summary>
		public double PeriodMinutes { get; set; }
	}
}
