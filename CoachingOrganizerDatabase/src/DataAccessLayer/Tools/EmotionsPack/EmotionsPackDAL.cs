/*
 * Wraps one emotions pack row and sorts its trace items into six per-emotion lists. Items enter
 * through AddEmotionTraceItem, which files the item by EmotionName and inserts its row under the
 * pack's Id, or through LoadTraceItems, which queries stored items one emotion at a time. Both
 * paths use the same switch over the DomainConstants emotion names, so a name outside those six
 * throws. The pack's row comes from CreateNewDA, called when GoalDAL.AddTool inserts it, or from
 * Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoachingOrganizer.Database.DataAccess;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack
{
	public partial class EmotionsPackDAL : ToolDALBase
	{
		/// <summary>
		/// The pack's row; null until CreateNewDA or Load, and needed by Save, AddEmotionTraceItem
		/// and the load methods.
		/// </summary>
		private EmotionsPackDA _da;
		private readonly List<EmotionTraceItemDAL> _surpriseTraceItems = new List<EmotionTraceItemDAL>();
		private readonly List<EmotionTraceItemDAL> _fearTraceItems = new List<EmotionTraceItemDAL>();
		private readonly List<EmotionTraceItemDAL> _disgustTraceItems = new List<EmotionTraceItemDAL>();
		private readonly List<EmotionTraceItemDAL> _sadnessTraceItems = new List<EmotionTraceItemDAL>();
		private readonly List<EmotionTraceItemDAL> _angerTraceItems = new List<EmotionTraceItemDAL>();
		private readonly List<EmotionTraceItemDAL> _joyTraceItems = new List<EmotionTraceItemDAL>();


		#region Editable properties

		public List<EmotionTraceItemDAL> SurpriseTraceItems { get { return _surpriseTraceItems; } }

		public List<EmotionTraceItemDAL> FearTraceItems { get { return _fearTraceItems; } }

		public List<EmotionTraceItemDAL> DisgustTraceItems { get { return _disgustTraceItems; } }

		public List<EmotionTraceItemDAL> SadnessTraceItems { get { return _sadnessTraceItems; } }

		public List<EmotionTraceItemDAL> AngerTraceItems { get { return _angerTraceItems; } }

		public List<EmotionTraceItemDAL> JoyTraceItems { get { return _joyTraceItems; } }

		#endregion


		public EmotionsPackDAL(DbManager dbManager)
			: base(dbManager)
		{
		}


		/// <summary>
		/// Returns the row as object for GoalDAL.AddTool to insert; it takes the goal's Id and the
		/// current _name.
		/// </summary>
		public override object CreateNewDA(GoalDA goal)
		{
			return _da = new EmotionsPackDA
			{
				GoalId = goal.Id,
				Name = _name
			};
		}


		public void Save()
		{
			_da.Name = _name;
			_dbManager.Context.InsertOrReplace(_da);
		}


		public bool Load(int id)
		{
			var emotionsPackDa = _dbManager.Context.Find<EmotionsPackDA>(da => da.Id == id);
			if(emotionsPackDa == null)
				return false;

			Load(emotionsPackDa);
			return true;
		}


		/// <summary>
		/// The row must be set before LoadTraceItems, which filters on _da.Id.
		/// </summary>
		public void Load(EmotionsPackDA emotionsPack)
		{
			_da = emotionsPack;
			_name = emotionsPack.Name;

			LoadTraceItems();
		}


		public void Remove()
		{
			if(_da != null)
				_dbManager.Context.Delete<EmotionsPackDA>(_da.Id);
		}


		#region EmotionsPack's inner objects

		/// <summary>
		/// The returned item is stored only when passed to AddEmotionTraceItem; its emotion name
		/// must be one of the six DomainConstants names or that call throws.
		/// </summary>
		public EmotionTraceItemDAL CreateNewEmotionTraceItem(string emotionName)
		{
			return new EmotionTraceItemDAL(emotionName, _dbManager);
		}


		/// <summary>
		/// Puts the item in its emotion list and in EmotionTraceItems and inserts it, so the pack
		/// must already have an Id. An unknown name throws before anything is inserted.
		/// </summary>
		public void AddEmotionTraceItem(EmotionTraceItemDAL emotionTraceItem)
		{
			switch(emotionTraceItem.EmotionName)
			{
				case DomainConstants.EMOTION_SURPRISE:
					_surpriseTraceItems.Add(emotionTraceItem);
					break;

				case DomainConstants.EMOTION_FEAR:
					_fearTraceItems.Add(emotionTraceItem);
					break;

				case DomainConstants.EMOTION_DISGUST:
					_disgustTraceItems.Add(emotionTraceItem);
					break;

				case DomainConstants.EMOTION_SADNESS:
					_sadnessTraceItems.Add(emotionTraceItem);
					break;

				case DomainConstants.EMOTION_ANGER:
					_angerTraceItems.Add(emotionTraceItem);
					break;

				case DomainConstants.EMOTION_JOY:
					_joyTraceItems.Add(emotionTraceItem);
					break;

				default:
					throw new Exception(string.Format("Unexpected emotion name {0} in 'EmotionTraceItemDAL' class", emotionTraceItem.EmotionName));
			}

			_emotionTraceItems.Add(emotionTraceItem);
			_dbManager.Context.Insert(emotionTraceItem.CreateNewDA(_da));
		}


		public void LoadTraceItems()
		{
			// Walks the keys of EmotionsNamesToValues, one query per emotion name; the values are
			// not used here.
			foreach(var nameValue in DomainConstants.EmotionsNamesToValues)
				LoadTraceItemOfEmotion(nameValue.Key);
		}


		/// <summary>
		/// Loads the stored items of one emotion for this pack. Each item is built with emotionName
		/// rather than the row's own name, which the query filter makes equal. Items are appended
		/// to the matching list.
		/// </summary>
		public void LoadTraceItemOfEmotion(string emotionName)
		{
			foreach(var itemDa in _dbManager.Context.Table<EmotionTraceItemDA>().Where(i => i.EmotionsPackId == _da.Id && i.EmotionName == emotionName))
			{
				var emotionTraceItem = new EmotionTraceItemDAL(emotionName, _dbManager);
				emotionTraceItem.Load(itemDa);

				// An emotion name with no stored rows never reaches this switch, so an unknown key
				// only throws once rows carry it.
				switch(emotionName)
				{
					case DomainConstants.EMOTION_SURPRISE:
						_surpriseTraceItems.Add(emotionTraceItem);
						break;

					case DomainConstants.EMOTION_FEAR:
						_fearTraceItems.Add(emotionTraceItem);
						break;

					case DomainConstants.EMOTION_DISGUST:
						_disgustTraceItems.Add(emotionTraceItem);
						break;

					case DomainConstants.EMOTION_SADNESS:
						_sadnessTraceItems.Add(emotionTraceItem);
						break;

					case DomainConstants.EMOTION_ANGER:
						_angerTraceItems.Add(emotionTraceItem);
						break;

					case DomainConstants.EMOTION_JOY:
						_joyTraceItems.Add(emotionTraceItem);
						break;

					default:
						throw new Exception(string.Format("Unexpected emotion name {0} in 'EmotionTraceItemDAL' class", emotionName));
				}
			}
		}

		#endregion
	}
}
