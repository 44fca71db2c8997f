/*
 * Lists the days of a mood-level tool, one row per day showing its date in the long date format.
 * The constructor populates the model's values, then copies Days into a private list once; later
 * changes to Days do not reach the adapter.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models.Tools.MoodLevel;

namespace CoachingOrganizer.Adapters.Tools.MoodLevel
{
    public class MoodDaysAdapter : BaseAdapter
    {
        private readonly Activity _context;
        private readonly List<MoodDayCacheModel> _items;
        private readonly MoodLevelModel _model;

        public MoodDaysAdapter(Activity context, MoodLevelModel model)
        {
            _context = context;
            _model = model;

            model.PopulateValues();

            // A snapshot taken after PopulateValues; with no subscription, the list and Count stay
            // fixed for the adapter's lifetime.
            _items = model.Days.ToList();
        }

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
            var view = _context.LayoutInflater.Inflate(Resource.Layout.MoodLevelTodayDayItem, parent, false);
            HookModelToView(view, _items[position]);
            return view;
        }

        private void HookModelToView(View view, MoodDayCacheModel moodDayCacheModel)
        {
            var textView = view.FindViewById<TextView>(Resource.Id.dayTextView);
            // ToLongDateString follows the current culture, so the text varies by device locale.
            textView.Text = moodDayCacheModel.Date.ToLongDateString();
        }
    }
}
