/*
 * Table row for an emotions pack, tied to a goal through GoalId.
 */
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class EmotionsPackDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public int GoalId { get; set; }

		[MaxLength (100)]
		public string Name { get; set; }
	}
}
