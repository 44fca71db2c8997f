/*
 * Holds a goal's title, description, expected result volume and tools, and mirrors the fields to
 * and from a GoalDAL. Field values move only when UpdateDAL or UpdateFromDAL is called, and
 * storage is written only by SaveToDAL, so edits need UpdateDAL before SaveToDAL. Tools are loaded
 * by PopulateTools or created by the AddNew methods. Each AddNew method makes a DAL through the
 * goal's DAL, wraps it in a model, registers it and adds it to an observable list whose changes
 * are exposed as ToolsCollectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CoachingOrganizer.Database.DataAccessLayer;
using CoachingOrganizer.Database.DataAccessLayer.Tools;
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;
using CoachingOrganizer.Models.Tools;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using CoachingOrganizer.Models.Tools.MoneyCalculation;
using CoachingOrganizer.Models.Tools.MoodLevel;

namespace CoachingOrganizer.Models
{
    public class GoalModel
    {
        private readonly ObservableCollection<ToolModelBase> _tools =
            new ObservableCollection<ToolModelBase>();

        private readonly GoalDAL _dal;

        private ToolModelBase _currentTool;
        private string _title;
        private string _description;
        private string _expectedResultVolume;

        public ToolModelBase CurrentTool
        {
            get { return _currentTool; }
            // Raises CurrentToolChanged on every assignment, even when the same tool is assigned
            // again.
            set 
            { 
                _currentTool = value;
                OnCurrentToolChanged();
            }
        }

        public IEnumerable<ToolModelBase> Tools
        {
            get { return _tools; }
        }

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

        /// <summary>
        /// Subscribers attach straight to the internal collection, so they receive its Add, Remove
        /// and Reset notifications, including the Reset from PopulateTools.
        /// </summary>
        public event NotifyCollectionChangedEventHandler ToolsCollectionChanged
        {
            add { _tools.CollectionChanged += value; }
            remove { _tools.CollectionChanged -= value; }
        }

        public event EventHandler CurrentToolChanged;

        /// <summary>
        /// In load mode the fields are filled from the DAL. Otherwise the still-unset fields are
        /// written into the DAL, so a new goal's DAL starts with a null title, description and
        /// volume.
        /// </summary>
        public GoalModel(GoalDAL dal, bool isLoadMode)
        {
            _dal = dal;

            if( isLoadMode )
            {
                UpdateFromDAL();
            }
            else
            {
                UpdateDAL();
            }
        }

        public void UpdateDAL()
        {
            _dal.Title = _title;
            _dal.Description = _description;
            _dal.ExpectedResultVolume = _expectedResultVolume;
        }

        public void UpdateFromDAL()
        {
            _title = _dal.Title;
            _description = _dal.Description;
            _expectedResultVolume = _dal.ExpectedResultVolume;
        }

        /// <summary>
        /// Saves only what the DAL already holds; property changes on this model reach it only
        /// after UpdateDAL.
        /// </summary>
        public void SaveToDAL()
        {
            _dal.Save();
        }

        public void Remove()
        {
            _dal.Remove();
        }

        /// <summary>
        /// Loads the stored tools again and replaces the list, so calling this twice holds every
        /// tool once.
        /// </summary>
        public void PopulateTools()
        {
            _dal.LoadTools();
            // Raises a Reset notification before the Add notification for each reloaded tool.
            _tools.Clear();
            foreach (var toolDal in _dal.Tools)
            {
                // Each tool model is built in load mode, so it takes its values from the stored
                // DAL.
                _tools.Add(ToolModelBase.Create(toolDal, true));
            }
        }

        /// <summary>
        /// Builds the model in non-load mode, registers the new DAL with the goal's DAL, then adds
        /// the model, which raises an Add notification. Nothing is saved here.
        /// </summary>
        public void AddNewMoodLevel()
        {
            var moodLevelDal = _dal.CreateNewMoodLevel();
            var moodLevelModel = new MoodLevelModel(moodLevelDal, false);
            _dal.AddTool(moodLevelDal);
            _tools.Add(moodLevelModel);
        }

        public void AddNewEmotionsPack()
        {
            var emotionsPackDal = _dal.CreateNewEmotionsPack();
            var emotionsPackModel = new EmotionsPackModel(emotionsPackDal, false);
            _dal.AddTool(emotionsPackDal);
            _tools.Add(emotionsPackModel);

        }

        public void AddNewMoneyCalculation()
        {
            var moneyCalculationDal = _dal.CreateNewMoneyCalculation();
            var moneyCalculationModel = new MoneyCalculationModel(moneyCalculationDal, false);
            _dal.AddTool(moneyCalculationDal);
            _tools.Add(moneyCalculationModel);
        }

        /// <summary>
        /// Deletes the tool from storage first, then drops it from the list, which raises a Remove
        /// notification.
        /// </summary>
        public void RemoveTool(ToolModelBase toolModel)
        {
            toolModel.Remove();
            _tools.Remove(toolModel);
        }

        protected virtual void OnCurrentToolChanged()
        {
            var handler = CurrentToolChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
