/*
 * Table row for a goal, tied to its period by PeriodId, with title, description and expected
 * volume text.
 */
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class GoalDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int PeriodId { get; set; }

		[MaxLength (100)]
		public string Title { get; set; }

		public string Description { get; set; }

		public string ExpectedResultVolume { get; set; }

	}
}
