/*
 * Lists the name suggestions of a money flow model, either those for stable items or those for
 * occasional ones as chosen at construction, and narrows them as the user types. The object
 * returned by Filter re-reads the model through Items, picks the matching names and hands them to
 * SetFilter, which rebuilds the shown rows and refreshes the view. Tapping a row activates its
 * suggestion on the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using CoachingOrganizer.Models.Tools.MoneyCalculation;

using Java.Lang;

using Collections = System.Collections;

namespace CoachingOrganizer.Adapters.Tools.MoneyCalculation
{
	public class MoneyFlowItemNameSuggestionsAdapter : BaseAdapter, global::Android.Widget.IFilterable
	{
		private readonly Activity _context;
		private readonly MoneyFlowModel _model;
		/// <summary>
		/// Built on first use of Filter, by which time the constructor has set _forStableItems,
		/// which Items reads.
		/// </summary>
		private readonly Lazy<MoneyFlowItemNameSuggestionsFilter> _filter;
		private readonly bool _forStableItems;

		private List<MoneyFlowItemNameSuggestionModel> _items;
		private List<MoneyFlowItemNameSuggestionModel> _filteredItems;

		public IEnumerable<MoneyFlowItemNameSuggestionModel> Items
		{
			get
			{
				// Reading Items also replaces _items with a fresh copy from the model, so a later
				// SetFilter matches against the list as it stood at the last read.
				return _items = _forStableItems
					? _model.EnumerateStableItemsNameSuggestions().ToList()
					: _model.EnumerateOccasionalItemsNameSuggestions().ToList();
			}
		}

		public MoneyFlowItemNameSuggestionsAdapter(Activity context, MoneyFlowModel model, bool forStableItems)
		{
			_context = context;
			_model = model;
			_filter = new Lazy<MoneyFlowItemNameSuggestionsFilter>(() => new MoneyFlowItemNameSuggestionsFilter(this));

			_items = forStableItems
				? model.EnumerateStableItemsNameSuggestions().ToList()
				: model.EnumerateOccasionalItemsNameSuggestions().ToList();

			// Until a filter publishes results, every loaded suggestion is shown.
			_filteredItems = _items;
			_forStableItems = forStableItems;
		}

		public Filter Filter
		{
			get { return _filter.Value; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return new Java.Lang.Integer(position);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int Count
		{
			get { return _filteredItems.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = _context.LayoutInflater.Inflate(Resource.Layout.MoneyFlowItemNameSuggestionListItem, parent, false);
			HookModelToView(view, _filteredItems[position]);
			return view;
		}

		public void SetFilter(IEnumerable<string> values)
		{
			// Matching is by name, so every item whose name is in values is kept, duplicates
			// included; an empty values list shows no rows.
			_filteredItems = _items.Where(i => values.Contains(i.SuggestedName)).ToList();
			NotifyDataSetChanged();
		}

		private void HookModelToView(View view, MoneyFlowItemNameSuggestionModel moneyFlowItemNameSuggestionModel)
		{
			TextView nameSuggestionTextView = view.FindViewById<TextView>(Resource.Id.MoneyFlowItemNameSuggestionListItemNameSuggestionTextView);
			nameSuggestionTextView.Text = moneyFlowItemNameSuggestionModel.SuggestedName;

			view.Click += delegate
			{
				moneyFlowItemNameSuggestionModel.ActivateSuggestion();
			};
		}
	}
}
