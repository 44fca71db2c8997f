/*
 * Feeds an Android list with one row per mood value of a mood day. The constructor copies the
 * day's values once, and GetView inflates a row and binds it through HookModelToView. The binding
 * works both ways: the row shows the value's time and number, and a number typed into the row is
 * written back to that value's cache model.
 */
using System.Linq;
using Android.Text;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models.Tools.MoodLevel;
using Android.App;
using System.Collections.Generic;

namespace CoachingOrganizer.Adapters.Tools.MoodLevel
{
    public class MoodValuesAdapter : BaseAdapter
    {
        private readonly Activity _context;
        private readonly MoodDayCacheModel _model;
        /// <summary>
        /// Filled once in the constructor, so values added to or removed from the day later are not
        /// seen by Count or GetView.
        /// </summary>
        private List<MoodValueCacheModel> _items = new List<MoodValueCacheModel>();

        public MoodValuesAdapter(Activity context, MoodDayCacheModel model)
        {
            _context = context;
            _model = model;

            _items = model.Values.ToList();

        }

        /// <summary>
        /// Returns the position itself, boxed, rather than the mood value at that position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = _context.LayoutInflater.Inflate(Resource.Layout.MoodValuesLayout, parent, false);

            HookModelToView(view, _items[position]);

            return view;
        }

        private void HookModelToView(View view, MoodValueCacheModel moodValueCacheModel)
        {
            var moodTimeTextView = view.FindViewById<TextView>(Resource.Id.moodTime);
            moodTimeTextView.Text = moodValueCacheModel.Time.ToLongTimeString();

            var moodValueEditText = view.FindViewById<EditText>(Resource.Id.moodValueEditText);
            if (moodValueCacheModel.Value != null)
            {
                moodValueEditText.Text = moodValueCacheModel.Value.Value.ToString();
            }
            else
            {
                moodValueEditText.Text = string.Empty;
            }
            // The handler is attached once per row because every GetView call inflates a fresh
            // view. Text that does not parse, including an empty box, leaves the stored value
            // unchanged, so clearing the box does not reset it to null. Parsing uses the current
            // culture, so typing "3.5" under an invariant culture stores 3.5 as a double.
            moodValueEditText.TextChanged += (sender, e) =>
            {
                decimal moodValue;

                if (decimal.TryParse(moodValueEditText.Text, out moodValue))
                {
                    moodValueCacheModel.Value = (double)moodValue;
                }
            };
        }
    }
}
