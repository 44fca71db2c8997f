/*
 * Wraps one emotion trace item row. The emotion name is fixed at construction and copied into the
 * row by CreateNewDA, which EmotionsPackDAL.AddEmotionTraceItem calls with the pack's inserted
 * row. Save then writes the editable name and picture back.
 */
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack
{
	public class EmotionTraceItemDAL
	{
		private readonly DbManager _dbManager;
		private EmotionTraceItemDA _da;

		/// <summary>
		/// Load does not read EmotionName from the row; callers pass the matching name, as
		/// LoadTraceItemOfEmotion does.
		/// </summary>
		private readonly string _emotionName;
		private string _traceItemName;
		private byte[] _tracePicture;


		public string EmotionName
		{
			get { return _emotionName; }
		}

		public string TraceItemName
		{
			get { return _traceItemName; }
			set { _traceItemName = value; }
		}

		public byte[] TracePicture
		{
			get { return _tracePicture; }
			set { _tracePicture = value; }
		}


		public EmotionTraceItemDAL(string emotionName, DbManager dbManager)
		{
			_dbManager = dbManager;

			_emotionName = emotionName;
		}


		/// <summary>
		/// EmotionsPackId comes from the pack's row, so that row must already have its Id.
		/// </summary>
		public EmotionTraceItemDA CreateNewDA(EmotionsPackDA emotionsPack)
		{
			return _da = new EmotionTraceItemDA
			{
				EmotionsPackId = emotionsPack.Id,
				EmotionName = _emotionName
			};
		}


		public void Save()
		{
			_da.TraceItemName = _traceItemName;
			_da.TracePicture = _tracePicture;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var emotionTraceItemDa = _dbManager.Context.Find<EmotionTraceItemDA>(da => da.Id == id);
			if(emotionTraceItemDa == null)
				return false;

			Load(emotionTraceItemDa);
			return true;
		}


		public void Load(EmotionTraceItemDA emotionTraceItem)
		{
			_da = emotionTraceItem;

			_traceItemName = _da.TraceItemName;
			_tracePicture = _da.TracePicture;
		}


		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<EmotionTraceItemDA>(_da.Id);
		}
	}
}
