/*
 * Shows emotion names grouped by kind in an expandable list and reports a tapped name to the
 * model. At construction it reads the group titles and five string arrays of names from resources
 * into a dictionary that maps each title to its names. Groups and children are then found by
 * position in that dictionary. Tapping a child row passes the displayed text to
 * SetSelectedEmotionByName.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using System.Linq;

namespace CoachingOrganizer.Adapters.Tools.EmotionsPack
{
    public class EmotionsPackAdapter: BaseExpandableListAdapter
    {
        readonly Activity _context;
        readonly EmotionsPackModel _model;
        /// <summary>
        /// Built once in the constructor and not changed afterwards.
        /// </summary>
        Dictionary<string, string[]> _emotionNames;

        public EmotionsPackAdapter(Activity context, EmotionsPackModel model)
        {
            _context = context;
            _model = model;

            _emotionNames = GetEmotionNames();
        }

        #region implemented abstract members of BaseExpandableListAdapter

        public override Java.Lang.Object GetChild (int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override long GetChildId (int groupPosition, int childPosition)
        {
            // Packs both positions into one id: group 1, child 3 gives 1003.
            return groupPosition * 1000 + childPosition;
        }

        public override Android.Views.View GetChildView (int groupPosition, int childPosition, bool isLastChild, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var view = _context.LayoutInflater.Inflate(Resource.Layout.EmotionsPackChildItem, parent, false);

            var emotionNameTextView = view.FindViewById<TextView>(Resource.Id.EmotionNameTextView);
            // Values and Keys are read in the same dictionary order, so a child and its group
            // header come from the same entry.
            emotionNameTextView.Text = _emotionNames.Values.ElementAt(groupPosition)[childPosition];

            view.Click += delegate
            {
                // The name sent to the model is the text shown in the row, read when the row is
                // clicked.
                _model.SetSelectedEmotionByName(emotionNameTextView.Text);
            };

            return view;
        }

        public override int GetChildrenCount (int groupPosition)
        {
            // Counts the names in the array of the group at that position.
            return _emotionNames.ElementAt(groupPosition).Value.Length;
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
            var view = _context.LayoutInflater.Inflate(Resource.Layout.EmotionsPackGroupItem, parent, false);

            var groupNameTextView = view.FindViewById<TextView>(Resource.Id.EmotionGroupNameTextView);
            groupNameTextView.Text = _emotionNames.Keys.ElementAt(groupPosition);

            return view;
        }

        public override int GroupCount
        {
            get { return _emotionNames.Count; }
        }

        public override bool HasStableIds
        {
            get { return false; }
        }

        public override bool IsChildSelectable (int groupPosition, int childPosition)
        {
            return true;
        }

        #endregion

        Dictionary<string, string[]> GetEmotionNames()
        {
            // The order of these ids must match the order of the titles in EmotionGroupsArray,
            // since the i-th id is paired with the i-th title.
            var resourceIds = new int [] {Resource.Array.PositiveEmotionNamesArray,
                Resource.Array.NegativeEmotionNamesArray,
                Resource.Array.NeutralEmotionNamesArray,
                Resource.Array.AmigiousEmotionNamesArray,
                Resource.Array.OthersEmotionNamesArray};

            var groupNames = _context.Resources.GetStringArray(Resource.Array.EmotionGroupsArray);

            // The indexed Select pairs each id with its position. ToDictionary then throws if two
            // group titles are equal, and indexing groupNames throws if it has fewer than five
            // titles.
            return resourceIds.Select((id, i) => new {id, i})
                .ToDictionary(
                    v => groupNames[v.i],
                    v => _context.Resources.GetStringArray(v.id));
        }

    }
}
