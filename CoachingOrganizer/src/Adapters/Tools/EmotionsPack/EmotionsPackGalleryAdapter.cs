/*
 * Shows the model's trace pictures that belong to the selected emotion, with one decoded bitmap
 * per row. _items holds the filtered list. It is rebuilt when the selected emotion changes and
 * patched when trace items are added or removed, and NotifyDataSetChanged follows each time. Rows
 * are inflated fresh and bound through HookModelToView, which clears the bitmap cache before
 * decoding the row's picture.
 */
using System;
using System.Linq;
using Android.Widget;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using Android.App;
using Android.Runtime;
using System.Collections.Generic;
using Android.Views;
using System.Collections.Specialized;
using Android.Graphics;

namespace CoachingOrganizer.Adapters.Tools.EmotionsPack
{
    public class EmotionsPackGalleryAdapter: BaseAdapter
    {
        readonly Activity _context;
        readonly EmotionsPackModel _model;
        List<EmotionTraceItemModel> _items = new List<EmotionTraceItemModel>();
        /// <summary>
        /// Maps a row view to the bitmap decoded for it.
        /// </summary>
        Dictionary<View, Bitmap> _bitmapsCache = new Dictionary<View, Bitmap>();

        public EmotionsPackGalleryAdapter(Activity context, EmotionsPackModel model)
        {
            _context = context;
            _model = model;
            _items = _model.EmotionTraceItems.Where(FilterEmotionTraceItem).ToList();

            _model.EmotionTraceItemsCollectionChanged += Model_EmotionTraceItemsCollectionChanged;
            _model.SelectedEmotionChanged += Model_SelectedEmotionChanged;
        }
        public override Java.Lang.Object GetItem (int position)
        {
            return position;
        }

        public override long GetItemId (int position)
        {
            return position;
        }

        public override int Count
        {
            get
            {
                return _items.Count;
            }
        }

        public override Android.Views.View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var itemView = _context.LayoutInflater.Inflate(Resource.Layout.EmotionsTraceGalleryItem, parent, false);
            HookModelToView(itemView, _items[position]);
            return itemView;
        }

        protected override void Dispose (bool disposing)
        {
            base.Dispose (disposing);
            _bitmapsCache.Clear();
        }

        void HookModelToView(View view, EmotionTraceItemModel emotionTraceItemModel)
        {
            // The view was just inflated, so it is not yet a key. Every cached bitmap is disposed
            // here, and after SetBitmap the cache holds only this row's bitmap.
            ClearCache(view);
            SetBitmap(view, emotionTraceItemModel);
        }

        void SetBitmap(View view, EmotionTraceItemModel emotionTraceItemModel)
        {
            var traceImageView = view.FindViewById<ImageView> (Resource.Id.TraceImageView);
            Bitmap traceBitmap;
            if (_bitmapsCache.ContainsKey(view))
            {
                traceBitmap = _bitmapsCache[view];
            }
            else
            {
                // Decodes the whole stored picture byte array.
                traceBitmap = BitmapFactory.DecodeByteArray(emotionTraceItemModel.TracePicture, 0, emotionTraceItemModel.TracePicture.Length);
                _bitmapsCache.Add(view, traceBitmap);
            }

            traceImageView.SetImageBitmap(traceBitmap);
        }

        /// <summary>
        /// Disposes and removes the bitmap of every cached view not listed in itemsToKeep; the keys
        /// are copied with ToArray because the dictionary changes inside the loop.
        /// </summary>
        void ClearCache(params View[] itemsToKeep)
        {
            bool gcCollect = false;

            foreach(var v in _bitmapsCache.Keys.ToArray())
            {
                if (!itemsToKeep.Contains(v))
                {
                    var b = _bitmapsCache[v];
                    _bitmapsCache.Remove(v);
                    b.Dispose();
                    gcCollect = true;
                }
                if (gcCollect)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        bool FilterEmotionTraceItem(EmotionTraceItemModel emotionTraceItemModel)
        {
            var selectedEmotion = _model.SelectedEmotion;
            if (selectedEmotion != null)
                return emotionTraceItemModel.EmotionName == selectedEmotion.EmotionName;
            // With no emotion selected no item passes, so the gallery is empty.
            return false;
        }

        void Model_SelectedEmotionChanged (object sender, EventArgs e)
        {
            _items = _model.EmotionTraceItems.Where(FilterEmotionTraceItem).ToList();
            NotifyDataSetChanged();
        }

        void Model_EmotionTraceItemsCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    // Only added items that match the current selection are appended, at the end
                    // of the list.
                    _items.AddRange(e.NewItems.OfType<EmotionTraceItemModel>().Where(FilterEmotionTraceItem));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Removing an item that is not in the filtered list has no effect; other
                    // actions leave _items as it is but still refresh the list.
                    e.OldItems.OfType<EmotionTraceItemModel>().ToList().ForEach(i => _items.Remove(i));
                    break;
            }
            NotifyDataSetChanged();
        }
    }
}
