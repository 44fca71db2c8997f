/*
 * Wraps one mood level row, its time span, its reading slot length and the readings under it. The
 * row comes from CreateNewDA, which GoalDAL.AddTool inserts, or from Load, which also rebuilds
 * Values from rows whose MoodLevelId matches. The slot length lives in memory as a TimeSpan and in
 * the table as a double count of minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel
{
	public partial class MoodLevelDAL : ToolDALBase
	{
		private MoodLevelDA _da;
		private readonly List<MoodValueDAL> _values = new List<MoodValueDAL>();
		public DateTime _start;
		public DateTime _finish;
		/// <summary>
		/// Converted on each write and read: a 15-minute slot saves as 15.0, and 15.0 loads back as
		/// 15 minutes.
		/// </summary>
		private TimeSpan _period;


		#region Editable properties

		public DateTime Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public DateTime Finish
		{
			get { return _finish; }
			set { _finish = value; }
		}

		public List<MoodValueDAL> Values { get { return _values; } }

		#endregion


		public MoodLevelDAL(DbManager dbManager)
			: base(dbManager)
		{
		}


		/// <summary>
		/// Start, Finish and Period should be set first, since they go into the row that is
		/// inserted. The period is stored as minutes, so 1.5 hours becomes 90.
		/// </summary>
		public override object CreateNewDA(GoalDA goal)
		{
			return _da = new MoodLevelDA
			{
				GoalId = goal.Id,
				Start = _start,
				Finish = _finish,
				PeriodMinutes = _period.TotalMinutes
			};
		}


		public void Save()
		{
			_da.Start = _start;
			_da.Finish = _finish;
			_da.PeriodMinutes = _period.TotalMinutes;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var moodLevelDa = _dbManager.Context.Find<MoodLevelDA>(da => da.Id == id);
			if(moodLevelDa == null)
				return false;

			Load(moodLevelDa);
			return true;
		}


		public void Load(MoodLevelDA moodLevel)
		{
			_da = moodLevel;

			_start = moodLevel.Start;
			_finish = moodLevel.Finish;
			// Fractional minutes survive the round trip: a stored 0.5 loads as a 30-second slot.
			_period = TimeSpan.FromMinutes(moodLevel.PeriodMinutes);

			LoadValues();
		}


		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<MoodLevelDA>(_da.Id);
		}


		#region MoodLevel's inner objects

		public MoodValueDAL CreateNewValue()
		{
			return new MoodValueDAL(_dbManager);
		}


		/// <summary>
		/// The level's row must already be inserted, since the reading takes its Id as MoodLevelId.
		/// </summary>
		public void AddValue(MoodValueDAL moodValue)
		{
			_values.Add(moodValue);
			_dbManager.Context.Insert(moodValue.CreateNewDA(_da));
		}


		/// <summary>
		/// Replaces the readings held with the stored ones.
		/// </summary>
		public void LoadValues()
		{
			_values.Clear();
			// ToArray reads all matching rows before any reading is loaded.
			foreach(var moodValueDa in _dbManager.Context.Table<MoodValueDA>().Where(g => g.MoodLevelId == _da.Id).ToArray())
			{
				var moodValue = new MoodValueDAL(_dbManager);
				moodValue.Load(moodValueDa);
				_values.Add(moodValue);
			}
		}

		#endregion
	}
}
