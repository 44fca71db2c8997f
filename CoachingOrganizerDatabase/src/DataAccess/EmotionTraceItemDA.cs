/*
 * Table row for one trace item: its emotion name, the owning pack's Id, a name and picture bytes.
 */
using SQLite;

namespace CoachingOrganizer.Database.DataAccess
{
	public class EmotionTraceItemDA
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		[MaxLength (100)]
		public string EmotionName { get; set; }

		public int EmotionsPackId { get; set; }

		[MaxLength (100)]
		public string TraceItemName { get; set; }

		public byte[] TracePicture { get; set; }
	}
}
