/*
 * Lists the period reports of a money calculation model, one row per period showing its start and
 * finish dates. It copies the model's reports at construction and copies them again whenever the
 * current report period size changes, so the rows follow that setting.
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
	public class ReportPeriodsAdapter : BaseAdapter
	{
		private readonly Activity _context;
		private readonly MoneyCalculationModel _model;

		private List<PeriodReportModel> _items;

		public ReportPeriodsAdapter(Activity context, MoneyCalculationModel model)
		{
			_context = context;
			_model = model;
			model.Report.CurrentReportPeriodSizeChanged += Report_CurrentReportPeriodSizeChanged;
			// A null report list gives an empty row list, so Count returns 0.
			_items = model.Report.PeriodReports == null
				? new List<PeriodReportModel>()
				: model.Report.PeriodReports.ToList();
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
			get { return _items.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = _context.LayoutInflater.Inflate(Resource.Layout.PeriodReportListItem, parent, false);
			HookModelToView(view, _items[position]);
			return view;
		}

		private void HookModelToView(View view, PeriodReportModel periodReportModel)
		{
			TextView periodTextView = view.FindViewById<TextView>(Resource.Id.ReportPeriodsListItemPeriodTextView);
			// Both dates use their default string form, joined as "start - finish".
			periodTextView.Text = string.Format("{0} - {1}", periodReportModel.StartDate, periodReportModel.FinishDate);
		}

		private void Report_CurrentReportPeriodSizeChanged(object sender, EventArgs e)
		{
			// A fresh copy replaces _items before the view is told to redraw, so later changes to
			// the model's own list do not show until the next size change.
			_items = _model.Report.PeriodReports == null
				? new List<PeriodReportModel>()
				: _model.Report.PeriodReports.ToList();
			NotifyDataSetChanged();
		}
	}
}
