/*
 * Narrows the adapter's suggestions to those whose names contain the typed text and passes the
 * matching names back to the adapter.
 */
using System;
using System.Linq;

using Android.Widget;

using Java.Lang;

namespace CoachingOrganizer.Adapters.Tools.MoneyCalculation
{
	public class MoneyFlowItemNameSuggestionsFilter : Filter
	{
		private readonly MoneyFlowItemNameSuggestionsAdapter _adapter;

		public MoneyFlowItemNameSuggestionsFilter(MoneyFlowItemNameSuggestionsAdapter adapter)
		{
			_adapter = adapter;
		}

		protected override Filter.FilterResults PerformFiltering(global::Java.Lang.ICharSequence constraint)
		{
			string strConstraint = constraint == null ? null : constraint.ToString();

			// A null constraint keeps every suggestion; otherwise the test is a case-sensitive
			// substring match, so "Ren" keeps "Rent" but not "rent".
			var filteredItems = strConstraint == null
				? _adapter.Items.ToArray()
				: _adapter.Items.Where(i => i.SuggestedName.Contains(strConstraint)).ToArray();

			var filterResults = new Filter.FilterResults();
			filterResults.Values = filteredItems.Select(i => i.SuggestedName).ToArray();
			filterResults.Count = filteredItems.Length;
			return filterResults;
		}

		protected override void PublishResults(global::Java.Lang.ICharSequence constraint, Filter.FilterResults results)
		{
			// Only names travel in the results; the adapter maps them back to its own items.
			_adapter.SetFilter(results.Values.ToArray<string>());
		}
	}
}
