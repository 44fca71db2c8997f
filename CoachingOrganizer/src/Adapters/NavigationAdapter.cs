/*
 * Feeds an expandable list with the main model's periods as groups and each period's goals as
 * children. The constructor loads goals for every existing period and subscribes to the period
 * collection and to each period's goal collection. Later additions and removals of periods move
 * the goal subscription along with them. Any period or goal change calls NotifyDataSetChanged, and
 * every row is inflated anew and filled from the model by position.
 */
using System;
using Android.Widget;
using CoachingOrganizer.Models;
using Android.App;
using Android.Runtime;
using Android.Views;
using System.Collections.Specialized;
using System.Linq;

namespace CoachingOrganizer.Adapters
{
    public class NavigationAdapter: BaseExpandableListAdapter
    {
        readonly Activity _context;
        readonly MainModel _model;

        public NavigationAdapter(Activity context, MainModel model)
        {
            _context = context;
            _model = model;
            _model.PeriodsCollectionChanged += Model_PeriodsCollectionChanged;

            // Each period's goals are loaded, as its own screen may not have been opened yet, and
            // the list follows their changes, as it does for periods added later
            foreach(var p in _model.Periods)
            {
                p.PopulateGoals();
                p.GoalsCollectionChanged += Period_GoalsCollectionChanged;
            }
        }

        #region implemented abstract members of BaseExpandableListAdapter

        public override Java.Lang.Object GetChild (int groupPosition, int childPosition)
        {
            // The item object is only the position; GetChildView reads the goal from the model.
            return childPosition;
        }

        public override long GetChildId (int groupPosition, int childPosition)
        {
            // Packs both positions into one id: group 2, child 5 gives 2005. Ids stay distinct
            // while each group has fewer than 1000 children.
            return groupPosition * 1000 + childPosition;
        }

        public override Android.Views.View GetChildView (int groupPosition, int childPosition, bool isLastChild, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // convertView is not reused; a new row is inflated on every call.
            var view = _context.LayoutInflater.Inflate(Resource.Layout.NavigationPeriodGoalLayout, parent, false);
            view.FindViewById<TextView>(Resource.Id.goalTitleTextView).Text = _model.Periods.ElementAt(groupPosition).Goals.ElementAt(childPosition).Title;
            return view;
        }

        public override int GetChildrenCount (int groupPosition)
        {
            // A group position outside the periods yields 0 children instead of an exception.
            var p = _model.Periods.ElementAtOrDefault(groupPosition);
            if(p == null)
                return 0;
            return p.Goals.Count();
        }

        public override Java.Lang.Object GetGroup (int groupPosition)
        {
            return groupPosition;
        }

        public override long GetGroupId (int groupPosition)
        {
            return groupPosition;
        }

        public override Android.Views.View GetGroupView (int groupPosition, bool isExpanded, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var view = _context.LayoutInflater.Inflate(Resource.Layout.NavigationPeriodLayout, parent, false);
            var period = _model.Periods.ElementAt(groupPosition);
            // {0:d} is the current culture's short date pattern, so a row reads as the start date,
            // a dash, then the finish date.
            view.FindViewById<TextView>(Resource.Id.periodTextView).Text = string.Format("{0:d} - {1:d}", period.StartDate, period.FinishDate);
            return view;
        }

        public override int GroupCount
        {
            get { return _model.Periods.Count(); }
        }

        public override bool HasStableIds
        {
            // Ids are derived from positions, which shift when periods or goals change.
            get { return false; }
        }

        public override bool IsChildSelectable (int groupPosition, int childPosition)
        {
            return true;
        }

        #endregion

        void Model_PeriodsCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            // The list is refreshed before the subscriptions are adjusted; other actions, such as
            // Reset, change no subscriptions.
            NotifyDataSetChanged();
            switch(e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var p in e.NewItems.OfType<PeriodModel>().ToArray())
                    {
                        p.GoalsCollectionChanged += Period_GoalsCollectionChanged;
                    }
                    break; 
                case NotifyCollectionChangedAction.Remove:
                    foreach (var p in e.OldItems.OfType<PeriodModel>().ToArray())
                    {
                        // Removed periods are unsubscribed, so their later goal changes no longer
                        // refresh this list.
                        p.GoalsCollectionChanged -= Period_GoalsCollectionChanged;
                    }
                    break;
            }
        }

        void Period_GoalsCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged();
        }
    }
}
