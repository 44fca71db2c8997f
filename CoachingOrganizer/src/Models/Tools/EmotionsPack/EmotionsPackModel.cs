/*
 * Models an emotions pack tool: a name, a camera selection holder, one flat observable list of
 * every trace item, and EmotionTraceModel groups, one per emotion name, that mirror that list by
 * name. Loading reads the DAL items and groups them by emotion, creating each group before adding
 * its items, so the groups fill through the list's Add notifications. AddNewTraceItem creates,
 * registers and saves an item DAL and adds the model to the flat list. Removal deletes from
 * storage, then from the list. The selected emotion is tracked separately and announced through
 * SelectedEmotionChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;

namespace CoachingOrganizer.Models.Tools.EmotionsPack
{
    public class EmotionsPackModel : ToolModelBase
    {
        /// <summary>
        /// The shared list every EmotionTraceModel subscribes to; changes here decide what each
        /// emotion group shows.
        /// </summary>
        private readonly ObservableCollection<EmotionTraceItemModel> _emotionTraceItems = new ObservableCollection<EmotionTraceItemModel>();

        private readonly EmotionsPackDAL _dal;
        /// <summary>
        /// The emotion groups, searched by name in SetSelectedEmotionByName.
        /// </summary>
        private readonly ObservableCollection<EmotionTraceModel> _emotions = new ObservableCollection<EmotionTraceModel>();
        private readonly EmotionsTraceModel _emotionsTrace;
        private EmotionTraceModel _selectedEmotion;
        private string _name;

        public EmotionsTraceModel EmotionsTrace
        {
            get { return _emotionsTrace; }
        }

        public ObservableCollection<EmotionTraceItemModel> EmotionTraceItems
        {
            get { return _emotionTraceItems; }
        }

        public EmotionTraceModel SelectedEmotion
        {
            get { return _selectedEmotion; }
            // Raises SelectedEmotionChanged on every assignment, even for the same emotion.
            set
            {
                _selectedEmotion = value;
                OnSelectedEmotionChanged();
            }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public event EventHandler SelectedEmotionChanged;

        public event NotifyCollectionChangedEventHandler EmotionTraceItemsCollectionChanged
        {
            add { _emotionTraceItems.CollectionChanged += value; }
            remove { _emotionTraceItems.CollectionChanged -= value; }
        }

        public EmotionsPackModel(EmotionsPackDAL dal, bool isLoadMode)
        {
            _dal = dal;

            _emotionsTrace = new EmotionsTraceModel();

            if (isLoadMode)
            {
                UpdateFromDAL();
            }
            else
            {
                // For a new pack this writes the still-null name into the DAL.
                UpdateDAL();
            }
        }

        public void UpdateDAL()
        {
            _dal.Name = _name;
        }

        public void UpdateFromDAL()
        {
            _name = _dal.Name;
        }

        /// <summary>
        /// Saves only what the DAL holds, so Name changes need UpdateDAL first.
        /// </summary>
        public void SaveToDAL()
        {
            _dal.Save();
        }

        public override void Remove()
        {
            _dal.Remove();
        }

        public void PopulateEmotionTraceItems()
        {
            _dal.LoadEmotionTraceItems();
            // Clearing raises a Reset, which empties every existing emotion group before the
            // reload.
            _emotionTraceItems.Clear();

            // For example, stored items named Joy, Joy and Fear give two groups: Joy with two
            // items and Fear with one.
            var emotions = _dal.EmotionTraceItems
                .GroupBy(eti => eti.EmotionName)
                .ToDictionary(g=>g.Key, g=>g.ToArray());

            foreach (var emotionName in emotions.Keys)
            {
                // The group subscribes to the list in its constructor, so it has to exist before
                // its items are added below for them to reach it.
                var emotionModel = new EmotionTraceModel(emotionName, this);
                _emotions.Add(emotionModel);
                
                foreach (var emotionTraceItemDal in emotions[emotionName])
                {
                    _emotionTraceItems.Add(new EmotionTraceItemModel(emotionModel, emotionTraceItemDal, true));
                }

            }
        }

        public void SetSelectedEmotionByName(string name)
        {
            // Returns the first group with that name. If none exists, an empty group is created
            // and kept, so a later call with the same name returns that group.
            var emotion = _emotions.FirstOrDefault(e => e.EmotionName == name);

            if (emotion == null)
            {
                emotion = new EmotionTraceModel(name, this);
                _emotions.Add(emotion);
            }

            SelectedEmotion = emotion;
        }

        public void AddNewTraceItem(EmotionTraceModel traceModel, string name, byte[] picture )
        {
            var emotionTraceItemDal = _dal.CreateNewEmotionTraceItem(traceModel.EmotionName);
            // The constructor runs UpdateDAL before the initializer sets the name and picture,
            // which is why the next two lines copy them into the DAL directly.
            var emotionTraceItemModel = new EmotionTraceItemModel(traceModel, emotionTraceItemDal, false) { TraceItemName = name, TracePicture = picture };
            emotionTraceItemDal.TraceItemName = name;
            emotionTraceItemDal.TracePicture = picture;
            _dal.AddEmotionTraceItem(emotionTraceItemDal);
            // Adding to the list notifies every emotion group, and only the groups whose name
            // matches traceModel take the item.
            _emotionTraceItems.Add(emotionTraceItemModel);

            // Only the item's DAL is saved here, not the pack's own DAL.
            emotionTraceItemDal.Save();
        }

        /// <summary>
        /// Deletes from storage first, then from the list, whose Remove notification drops the item
        /// from its emotion group.
        /// </summary>
        public void RemoveEmotionTraceItem(EmotionTraceItemModel emotionTraceItemModel)
        {
            emotionTraceItemModel.Remove();
            _emotionTraceItems.Remove(emotionTraceItemModel);
        }

        protected virtual void OnSelectedEmotionChanged()
        {
            var handler = SelectedEmotionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

    }
}
