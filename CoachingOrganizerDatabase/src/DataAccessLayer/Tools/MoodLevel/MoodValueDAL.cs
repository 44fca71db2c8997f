/*
 * Wraps one mood reading row with its time and value. CreateNewDA, called by
 * MoodLevelDAL.AddValue, builds the row from the current fields and the level's Id. Load takes an
 * existing row, and Save writes the fields back over whichever row is held.
 */
using System;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel
{
	public class MoodValueDAL
	{
		private readonly DbManager _dbManager;
		private MoodValueDA _da;
		private DateTime _time;
		private double _value;


		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}

		public double Value
		{
			get { return _value; }
			set { _value = value; }
		}


		public MoodValueDAL(DbManager dbManager)
		{
			_dbManager = dbManager;
		}


		public MoodValueDA CreateNewDA(MoodLevelDA moodLevel)
		{
			return _da = new MoodValueDA
			{
				MoodLevelId = moodLevel.Id,
				Time = _time,
				Value = _value
			};
		}


		/// <summary>
		/// Needs a row from CreateNewDA or Load first; InsertOrReplace overwrites the row with the
		/// same Id.
		/// </summary>
		public void Save()
		{
			_da.Time = _time;
			_da.Value = _value;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var moodValueDa = _dbManager.Context.Find<MoodValueDA>(da => da.Id == id);
			if(moodValueDa == null)
				return false;

			Load(moodValueDa);
			return true;
		}


		public void Load(MoodValueDA moodValue)
		{
			_da = moodValue;

			_time = moodValue.Time;
			_value = moodValue.Value;
		}


		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<MoodValueDA>(_da.Id);
		}
	}
}
