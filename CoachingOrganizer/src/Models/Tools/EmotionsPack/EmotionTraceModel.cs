/*
 * Presents the trace items of one named emotion as a filtered, live view over the pack's shared
 * trace item list. The constructor copies the items that already match and then subscribes to the
 * pack's collection events. Items the pack later adds or removes under this emotion name then
 * appear and disappear here. Adding an item goes through the pack, and it reaches this view only
 * through that Add notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace CoachingOrganizer.Models.Tools.EmotionsPack
{
    public class EmotionTraceModel
    {
        private readonly string _emotionName;
        private readonly ObservableCollection<EmotionTraceItemModel> _traceItems;
        private readonly EmotionsPackModel _upperModel;

        public string EmotionName
        {
            get { return _emotionName; }
        }

        public IEnumerable<EmotionTraceItemModel> TraceItems
        {
            get { return _traceItems; }
        }

        public EmotionTraceModel(string emotionName, EmotionsPackModel upperModel)
        {
            _upperModel = upperModel;

            _emotionName = emotionName;

            // Picks up items already in the pack under this name. PopulateEmotionTraceItems
            // creates the model before its items, so in that case this starts empty and fills
            // through events.
            _traceItems = new ObservableCollection<EmotionTraceItemModel>(
                upperModel.EmotionTraceItems.Where(i=>i.EmotionName == emotionName));

            upperModel.EmotionTraceItemsCollectionChanged += UpperModel_EmotionTraceItemsCollectionChanged;
        }

        /// <summary>
        /// The new item is not added here directly. The pack adds it to the shared list, and the
        /// Add notification routes it back here if the names match.
        /// </summary>
        public void AddNewTraceItem(string name, byte[] picture)
        {
            _upperModel.AddNewTraceItem(this, name, picture);
        }

        void UpperModel_EmotionTraceItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Items belonging to other emotions are skipped.
                    foreach (var emotionTraceItem in e.NewItems.OfType<EmotionTraceItemModel>().
                        Where(i=>i.EmotionName == _emotionName).ToArray())
                    {
                        _traceItems.Add(emotionTraceItem);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var emotionTraceItem in e.OldItems.OfType<EmotionTraceItemModel>().
                        Where(i => i.EmotionName == _emotionName).ToArray())
                    {
                        _traceItems.Remove(emotionTraceItem);
                    }
                    break;
                
                // Moves and replacements in the pack's list are not mirrored.
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Replace:
                    break;

                // A Reset, such as the pack clearing its list, empties this view whatever the
                // emotion.
                case NotifyCollectionChangedAction.Reset:
                    _traceItems.Clear();
                    return;
            }
        }
    }
}
