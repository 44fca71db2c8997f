/*
 * Shows a goal's tools as list rows. The adapter keeps its own _items list, and the goal's
 * collection-change events are the only thing that fills or empties it. GetView inflates a layout
 * chosen by the tool's runtime type. HookModelToView then wires that row's controls back to the
 * tool model, or to the goal for selecting and removing a tool. Persisting a tool always means
 * UpdateDAL followed by SaveToDAL.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models;
using CoachingOrganizer.Models.Tools;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using CoachingOrganizer.Models.Tools.MoodLevel;
using CoachingOrganizer.Models.Tools.MoneyCalculation;
using System;

namespace CoachingOrganizer.Adapters
{
    /// <summary>
    /// Mirrors the goal's tools through its event, with the layout chosen per tool type.
    /// </summary>
    public class ToolsAdapter : BaseAdapter
    {
        private Activity _context;
    
        private GoalModel _model;
    
        /// <summary>
        /// The adapter's own copy of the tools. Count and GetView read only this list, so a tool
        /// appears only after an Add event delivers it.
        /// </summary>
        private List<ToolModelBase> _items = new List<ToolModelBase>();
    
        public ToolsAdapter(Activity context, GoalModel model)
        {
            _context = context;
            _model = model;
    
            // The handler is attached before PopulateTools so that the initial tools arrive as Add
            // events.
            model.ToolsCollectionChanged += Model_ToolsCollectionChanged;
    
            model.PopulateTools();
        }
    
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }
    
        public override long GetItemId(int position)
        {
            // The id is just the position, so every row after a removed tool gets a new id.
            return position;
        }
    
        public override int Count
        {
            get { return _items.Count; }
        }
    
        /// <summary>
        /// convertView is ignored, so each call inflates a fresh row and attaches a fresh set of
        /// handlers to it.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Throws for tool types without a layout in GetLayoutForModel.
            var view = _context.LayoutInflater.Inflate(GetLayoutForModel(_items[position]), parent,
                false);
            
            if(_items[position] is MoodLevelModel)
            {
                _context.LayoutInflater.Inflate(Resource.Layout.MoodLevelToolItem, parent, false);
            }
            
            if(view != null)
                HookModelToView(view, _items[position]);
            return view;
        }
    
        /// <summary>
        /// Each hook is guarded by an as-cast, so one row gets the shared click handler plus at
        /// most one type-specific hook for each matching model type.
        /// </summary>
        private void HookModelToView(View view, ToolModelBase toolModel)
        {
            // Clicking anywhere on the row selects this tool as the goal's current tool.
            view.Click += (sender, e) =>
            {
                _model.CurrentTool = toolModel;
            };
    
            var moodLevelModel = toolModel as MoodLevelModel;
            if(moodLevelModel != null)
                HookMoodLevelModelToView(view, moodLevelModel);
    
            var emotionsPackModel = toolModel as EmotionsPackModel;
            if(emotionsPackModel != null)
                HookEmotionsPackModelToView(view, emotionsPackModel);
            
            var moneyCalculationModel = toolModel as MoneyCalculationModel;
            if(moneyCalculationModel != null)
                HookMoneyCalculationModelToView(view, moneyCalculationModel);
        }
    
        private void HookMoodLevelModelToView(View view, MoodLevelModel moodLevelModel)
        {
            var updateButton = view.FindViewById<Button>(Resource.Id.saveMoodChartButton);
            // UpdateDAL runs before SaveToDAL, the same order the money tool uses to copy model
            // state into its DAL before persisting it.
            updateButton.Click += (sender, e) =>
            {
                moodLevelModel.UpdateDAL();
                moodLevelModel.SaveToDAL();
            };
    
            var removeButton = view.FindViewById<Button>(Resource.Id.removeMoodChartButton);
            removeButton.Click += (sender, e) =>
            {
                // Only the goal is told here; the row leaves _items only when the goal raises a
                // matching Remove change through ToolsCollectionChanged.
                _model.RemoveTool(moodLevelModel);
            };
        }
    
        private void HookEmotionsPackModelToView(View view, EmotionsPackModel emotionsPackModel)
        {
            var emotionsPackNameEditText = view.FindViewById<EditText>(Resource.Id.emotionsPackNameEditText);
            // The stored name is filled in before the TextChanged handler is attached, so this
            // initial fill does not trigger a save.
            emotionsPackNameEditText.Text = emotionsPackModel.Name;
            // Every text change, including each keystroke, copies the name into the model, pushes
            // it to the DAL and saves it.
            emotionsPackNameEditText.TextChanged += (sender, e) =>
            {
                emotionsPackModel.Name = emotionsPackNameEditText.Text;
                emotionsPackModel.UpdateDAL();
                emotionsPackModel.SaveToDAL();
            };
        }
        
        private void HookMoneyCalculationModelToView(View view, MoneyCalculationModel moneyCalculationModel)
        {
            // Android DatePicker months are zero-based: March (3) is passed as 2 and read back as
            // 2 + 1.
            var startDatePicker = view.FindViewById<DatePicker>(Resource.Id.startDatePicker);
            startDatePicker.UpdateDate(moneyCalculationModel.StartDate.Year, moneyCalculationModel.StartDate.Month - 1, moneyCalculationModel.StartDate.Day);
            // Dates are re-read on Update as well, so the period stored always matches the pickers
            // at save time.
            startDatePicker.Click += (sender, e) =>
            {
                moneyCalculationModel.StartDate = new DateTime(startDatePicker.Year, startDatePicker.Month + 1, startDatePicker.DayOfMonth);
            };
            
            var finishDatePicker = view.FindViewById<DatePicker>(Resource.Id.finishDatePicker);
            finishDatePicker.UpdateDate(moneyCalculationModel.FinishDate.Year, moneyCalculationModel.FinishDate.Month - 1, moneyCalculationModel.FinishDate.Day);
            // Same round trip as the start picker: the model stores months as 1 to 12, and the
            // picker uses 0 to 11.
            finishDatePicker.Click += (sender, e) =>
            {
                moneyCalculationModel.FinishDate = new DateTime(finishDatePicker.Year, finishDatePicker.Month + 1, finishDatePicker.DayOfMonth);
            };

            // MoneyCalculationModel.SaveToDAL only persists the DAL, so without the UpdateDAL call
            // below, edited dates would not be stored.
            var updateButton = view.FindViewById<Button>(Resource.Id.saveButton);
            updateButton.Click += (sender, e) =>
            {
                // Picker values are copied into the model, then into the DAL, then saved, and this
                // order matters for each step.
                moneyCalculationModel.StartDate = new DateTime(startDatePicker.Year, startDatePicker.Month + 1, startDatePicker.DayOfMonth);
                moneyCalculationModel.FinishDate = new DateTime(finishDatePicker.Year, finishDatePicker.Month + 1, finishDatePicker.DayOfMonth);
                moneyCalculationModel.UpdateDAL();
                moneyCalculationModel.SaveToDAL();
            };
    
            var removeButton = view.FindViewById<Button>(Resource.Id.removeButton);
            removeButton.Click += (sender, e) =>
            {
                _model.RemoveTool(moneyCalculationModel);
            };
        }
    
        /// <summary>
        /// The checks run in order and the first matching type wins, so a type that derives from
        /// two of these classes gets the earlier layout.
        /// </summary>
        private int GetLayoutForModel(ToolModelBase toolModelBase)
        {
            if(toolModelBase is MoodLevelModel)
                return Resource.Layout.MoodLevelToolItem;
            if(toolModelBase is EmotionsPackModel)
                return Resource.Layout.EmotionsPackToolItem;
            if(toolModelBase is MoneyCalculationModel)
                return Resource.Layout.MoneyCalculationToolItem;
            throw new NotImplementedException();
        }
    
        /// <summary>
        /// As in GoalsAdapter, only Add and Remove change _items, and every event triggers a
        /// refresh.
        /// </summary>
        private void Model_ToolsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New tools are appended, so they show after the existing rows in the order
                    // the event lists them.
                    _items.AddRange(e.NewItems.OfType<ToolModelBase>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ToList takes a snapshot of the old items before _items changes. List.Remove
                    // drops only the first equal entry, so a duplicate would leave one copy
                    // behind.
                    e.OldItems.OfType<ToolModelBase>().ToList().ForEach(i => _items.Remove(i));
                    break;
            }
    
            NotifyDataSetChanged();
        }
    }
}
