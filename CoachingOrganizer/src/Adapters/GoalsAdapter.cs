/*
 * Binds a period's goals to an Android list view, one row per goal with select, update and remove
 * buttons. The constructor subscribes to the period's goal collection changes and only then asks
 * the period to populate its goals, so any Add notifications raised while populating reach the
 * adapter's own list. Each Add or Remove notification is mirrored into that list, and the view is
 * refreshed.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models;

namespace CoachingOrganizer.Adapters
{
    public class GoalsAdapter : BaseAdapter
    {
        private Activity _context;

        private PeriodModel _model;

        private List<GoalModel> _items = new List<GoalModel>();

        public GoalsAdapter(Activity context, PeriodModel model)
        {
            _context = context;
            _model = model;

            // Subscribing before PopulateGoals matters: goals announced during population would
            // otherwise never appear in _items.
            model.GoalsCollectionChanged += Model_GoalsCollectionChanged;

            model.PopulateGoals();
        }

        /// <summary>
        /// Returns the position itself, not the goal; rows read their goal from _items by index.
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

        /// <summary>
        /// convertView is ignored and a fresh row is inflated every time, so click handlers never
        /// pile up on a reused view.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = _context.LayoutInflater.Inflate(Resource.Layout.GoalItem, parent, false);
            HookModelToView(view, _items[position]);
            return view;
        }

        private void HookModelToView(View view, GoalModel goalModel)
        {
            var selectButton = view.FindViewById<Button>(Resource.Id.selectButton);
            selectButton.Click += (sender, e) =>
            {
                _model.CurrentGoal = goalModel;
            };

            var titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            titleTextView.Text = goalModel.Title;

            var updateButton = view.FindViewById<Button>(Resource.Id.updateButton);
            updateButton.Click += (sender, e) =>
            {
                // Copies the goal's fields into its DAL object first, then persists; reversing the
                // calls would save stale values.
                goalModel.UpdateDAL();
                goalModel.SaveToDAL();
            };

            var removeButton = view.FindViewById<Button>(Resource.Id.removeButton);
            removeButton.Click += (sender, e) =>
            {
                _model.RemoveGoal(goalModel);
            };
        }

        private void Model_GoalsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored; Reset, Replace and Move leave _items as it was,
            // though the view is still refreshed.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New goals are appended at the end, whatever index the notification reports.
                    _items.AddRange(e.NewItems.OfType<GoalModel>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ToList snapshots the removed items first; List.Remove drops only the first
                    // equal entry for each.
                    e.OldItems.OfType<GoalModel>().ToList().ForEach(i => _items.Remove(i));
                    break;
            }

            NotifyDataSetChanged();
        }
    }
}
