/*
 * Wraps one goal row in editable fields and owns the goal's tools. The row comes from CreateNewDA,
 * which PeriodDAL.AddGoal inserts, or from Load, which also rebuilds Tools. Save and AddTool need
 * that row to exist first. ToolDALBase is the base the tool wrappers share.
 */
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;

namespace CoachingOrganizer.Database.DataAccessLayer
{
	public class GoalDAL
	{
		private readonly DbManager _dbManager;
		private GoalDA _da;
		private string _title;
		private string _description;
		private string _expectedResultVolume;
		private readonly List<ToolDALBase> _tools = new List<ToolDALBase>();


		public List<ToolDALBase> Tools { get { return _tools; } }


		#region Editable properties

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string ExpectedResultVolume
		{
			get { return _expectedResultVolume; }
			set { _expectedResultVolume = value; }
		}

		#endregion


		public GoalDAL(DbManager dbManager)
		{
			_dbManager = dbManager;
		}


		/// <summary>
		/// Keeps the new row as _da. Only Title and PeriodId are set here; Description and
		/// ExpectedResultVolume reach the table on the first Save.
		/// </summary>
		public GoalDA CreateNewDA(PeriodDA period)
		{
			return _da = new GoalDA
			{
				Title = _title,
				PeriodId = period.Id
			};
		}


		public void Save()
		{
			_da.Title = _title;
			_da.Description = _description;
			_da.ExpectedResultVolume = _expectedResultVolume;

			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var goalDa = _dbManager.Context.Find<GoalDA>(da => da.Id == id);
			if(goalDa == null)
				return false;

			Load(goalDa);
			return true;
		}


		public void Load(GoalDA goal)
		{
			_da = goal;

			_title = _da.Title;
			_description = _da.Description;
			_expectedResultVolume = _da.ExpectedResultVolume;

			LoadTools();
		}


		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<GoalDA>(_da.Id);
		}


		#region Goal's tools

		public MoodLevelDAL CreateNewMoodLevel()
		{
			return new MoodLevelDAL(_dbManager);
		}


		public EmotionsPackDAL CreateNewEmotionsPack()
		{
			return new EmotionsPackDAL(_dbManager);
		}


		public MoneyCalculationDAL CreateNewMoneyCalculation()
		{
			return new MoneyCalculationDAL(_dbManager);
		}


		/// <summary>
		/// The tool builds its row from this goal's Id, so the goal must already be inserted;
		/// sqlite-net's Insert then writes the tool row's new auto-increment Id back into it.
		/// </summary>
		public void AddTool(ToolDALBase tool)
		{
			_tools.Add(tool);
			_dbManager.Context.Insert(tool.CreateNewDA(_da));
		}


		/// <summary>
		/// Replaces the tools held with the stored ones.
		/// </summary>
		public void LoadTools()
		{
			// Tools end up grouped by kind, not by the order they were added: a goal whose
			// emotions pack was added before its mood level still lists the mood level first.
			_tools.Clear();
			foreach(var toolDa in _dbManager.Context.Table<MoodLevelDA>().Where(g => g.GoalId == _da.Id).ToArray())
			{
				var moodLevel = new MoodLevelDAL(_dbManager);
				moodLevel.Load(toolDa);
				_tools.Add(moodLevel);
			}

			foreach(var toolDa in _dbManager.Context.Table<EmotionsPackDA>().Where(g => g.GoalId == _da.Id).ToArray())
			{
				var emotionsPack = new EmotionsPackDAL(_dbManager);
				emotionsPack.Load(toolDa);
				_tools.Add(emotionsPack);
			}

			foreach(var toolDa in _dbManager.Context.Table<MoneyCalculationDA>().Where(g => g.GoalId == _da.Id).ToArray())
			{
				var moneyCalculation = new MoneyCalculationDAL(_dbManager);
				moneyCalculation.Load(toolDa);
				_tools.Add(moneyCalculation);
			}
		}

		#endregion
	}


	/// <summary>
	/// Base of goal tools: holds the shared connection manager and requires each tool to build its
	/// own row from the goal's row, returned as object.
	/// </summary>
	public abstract class ToolDALBase
	{
		protected readonly DbManager _dbManager;


		public ToolDALBase(DbManager dbManager)
		{
			_dbManager = dbManager;
		}


		public abstract object CreateNewDA(GoalDA goal);
	}
}
