/*
 * Keeps a list view in step with the current period report of a money calculation model. The
 * constructor subscribes to the report's change event and loads the items once itself, and each
 * change event rebuilds _items and asks the list to redraw. GetView picks the income or spending
 * layout by the group's Sign and fills in its name and amount.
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
	/// <summary>
	/// Shows income and spending groups of the current report period in one list, choosing the
	/// layout by each group's sign.
	/// </summary>
	public class ReportAdapter : BaseAdapter
	{
		private readonly Activity _context;
		private readonly MoneyCalculationModel _model;

		/// <summary>
		/// Starts empty, so Count is zero until a report exists; the list is replaced as a whole,
		/// never edited in place.
		/// </summary>
		private List<PeriodGroupReportModelBase> _items = new List<PeriodGroupReportModelBase>();

		public ReportAdapter(Activity context, MoneyCalculationModel model)
		{
			_context = context;
			_model = model;
			model.Report.CurrentPeriodReportChanged += Report_CurrentPeriodReportChanged;
			// Loading here fills the list without waiting for a change event.
			UpdateItems();
		}

		/// <summary>
		/// Returns the position, not the group; rows reach their group through _items.
		/// </summary>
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
			get { return _items.Count; }
		}

		/// <summary>
		/// convertView is ignored, so each call inflates and binds a new row.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A positive Sign marks an income group; zero or negative is shown as spending.
			int resource = _items[position].Sign > 0 ? Resource.Layout.PeriodGroupReportForIncomesListItem : Resource.Layout.PeriodGroupReportForSpentsListItem;
			View view = _context.LayoutInflater.Inflate(resource, parent, false);
			if (_items[position].Sign > 0)
				HookIncomeModelToView(view, _items[position]);
			else 
				HookSpentModelToView(view, _items[position]);
			return view;
		}

		private void HookIncomeModelToView(View view, PeriodGroupReportModelBase periodGroupReportModelBase)
		{
			TextView nameTextView = view.FindViewById<TextView>(Resource.Id.PeriodGroupReportForIncomesListItemNameTextView);
			nameTextView.Text = periodGroupReportModelBase.Name;

			TextView amountTextView = view.FindViewById<TextView>(Resource.Id.PeriodGroupReportForIncomesListItemAmountTextView);
			// The amount is always shown with exactly two decimals: 12.5 becomes "12.50".
			amountTextView.Text = periodGroupReportModelBase.GetAmount().ToString("0.00");
		}

		private void HookSpentModelToView(View view, PeriodGroupReportModelBase periodGroupReportModelBase)
		{
			TextView nameTextView = view.FindViewById<TextView>(Resource.Id.PeriodGroupReportForSpentsListItemNameTextView);
			nameTextView.Text = periodGroupReportModelBase.Name;

			TextView amountTextView = view.FindViewById<TextView>(Resource.Id.PeriodGroupReportForSpentsListItemAmountTextView);
			amountTextView.Text = periodGroupReportModelBase.GetAmount().ToString("0.00");
		}

		/// <summary>
		/// With no current period report the previous items stay shown.
		/// </summary>
		private void UpdateItems()
		{
			var currentPeriodReport = _model.Report.CurrentPeriodReport;
			// Income groups come first, then spending groups; Union drops any group equal, by the
			// groups' own equality, to one already taken.
			if (currentPeriodReport != null)
				_items = currentPeriodReport.EnumerateIncomesGroups().Union(currentPeriodReport.EnumerateSpentsGroups()).ToList();
		}

		private void Report_CurrentPeriodReportChanged(object sender, EventArgs e)
		{
			UpdateItems();
			// Runs after UpdateItems so the list reads Count and rows from the new items.
			NotifyDataSetChanged();
		}
	}
}
