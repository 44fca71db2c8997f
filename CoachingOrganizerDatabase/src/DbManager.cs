using System;
using System.IO;
using CoachingOrganizer.Database.DataAccess;
using SQLite;

namespace CoachingOrganizer.Database
{
	/// <summary>
	/// Opens the single local database file and makes sure every table exists.
	/// </summary>
	public class DbManager
	{
		private readonly SQLiteConnection _context;

		public SQLiteConnection Context
		{
			get { return _context; }
		}

		public DbManager()
		{
			// On Android the Personal folder is the app's private files folder, so the file
			// survives restarts. Elsewhere it may not exist yet (HOME/Documents on Linux), so it is
			// created rather than left empty, which would put the file in the working folder.
			var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
			_context = new SQLiteConnection(Path.Combine(path, "coaching.db"));

			// CreateTable only creates a missing table and adds missing columns, so this is
			// repeated on every start without losing data.
			_context.CreateTable<PeriodDA>();
			_context.CreateTable<GoalDA>();
			_context.CreateTable<MoodLevelDA>();
			_context.CreateTable<MoodValueDA>();
			_context.CreateTable<EmotionsPackDA>();
			_context.CreateTable<EmotionTraceItemDA>();
			_context.CreateTable<MoneyCalculationDA>();
			_context.CreateTable<StableMoneyFlowItemDA>();
			_context.CreateTable<OccasionalMoneyFlowItemDA>();
		}
	}
}
