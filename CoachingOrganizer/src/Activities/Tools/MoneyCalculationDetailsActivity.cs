/*
 * Shows a money calculation tool in four tabs: incomes, spents, a report and a goal. Incomes and
 * spents each split into stable and occasional lists. The model comes from the launching
 * GoalDetailsActivity, found through the handle passed under "Upper". Each of the four lists gets
 * an adapter, a name box and an add button. The box shows the name the model publishes through its
 * New…ItemNameChanged events, and the button passes the typed name to the model. Stored items are
 * loaded only after both the income and spent tabs are wired. The report tab maps the period-size
 * spinner to fixed day spans and the period spinner to the model's current period report. The
 * change of that report then fills the income, spent and profit totals.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Adapters.Tools.MoneyCalculation;
using CoachingOrganizer.Models.Tools.MoneyCalculation;

namespace CoachingOrganizer.Activities.Tools
{
    [Activity(Label = "My Activity")]
    public class MoneyCalculationDetailsActivity : Activity
    {
        /// <summary>
        /// Null when no handle was passed or when the goal's current tool is not a money
        /// calculation; HookModel then wires nothing.
        /// </summary>
        MoneyCalculationModel _model = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            IntPtr ptr = new IntPtr(Intent.GetLongExtra("Upper", 0));
            if (ptr != IntPtr.Zero)
            {
                GoalDetailsActivity goalDetailsActivity = Java.Lang.Object.GetObject<GoalDetailsActivity>(
                    ptr,
                    JniHandleOwnership.DoNotTransfer);

                // The as cast yields null for any other kind of tool.
                _model = goalDetailsActivity.GetCurrentTool() as MoneyCalculationModel;
            }

            SetContentView (Resource.Layout.MoneyCalculationDetails);

            HookModel();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // A closed screen no longer fills the report totals
            if (_model != null)
            {
                _model.Report.CurrentPeriodReportChanged -= Report_CurrentPeriodReportChanged;
            }
        }

        void HookModel()
        {
            if (_model == null)
            {
                return;
            }

            // Report_CurrentPeriodReportChanged fills the three totals whenever the model's
            // current period report changes; OnDestroy removes this handler.
            _model.Report.CurrentPeriodReportChanged += Report_CurrentPeriodReportChanged;

            // Find our elements and add them to the tab host
            var moneyCalculationDetailsTabHost =
                FindViewById<TabHost>(Resource.Id.moneyCalculationDetailsTabHost);
            {
                // Setup must come before AddTab on a TabHost found by id; the nested income and
                // spent hosts below follow the same rule.
                moneyCalculationDetailsTabHost.Setup();
                
                TabHost.TabSpec tabSpec1 = moneyCalculationDetailsTabHost.NewTabSpec("tab1");
                {
                    tabSpec1.SetContent(Resource.Id.incomesViewGridLayout);
                    tabSpec1.SetIndicator(Resources.GetString(Resource.String.StringIncomes));
                }
                moneyCalculationDetailsTabHost.AddTab(tabSpec1);

                TabHost.TabSpec tabSpec2 = moneyCalculationDetailsTabHost.NewTabSpec("tab2");
                {
                    tabSpec2.SetContent(Resource.Id.spentsViewGridLayout);
                    tabSpec2.SetIndicator(Resources.GetString(Resource.String.StringSpents));
                }
                moneyCalculationDetailsTabHost.AddTab(tabSpec2);


                TabHost.TabSpec tabSpec3 = moneyCalculationDetailsTabHost.NewTabSpec("tab3");
                {
                    tabSpec3.SetContent(Resource.Id.reportGridLayout);
                    tabSpec3.SetIndicator(Resources.GetString(Resource.String.StringReport));
                }
                moneyCalculationDetailsTabHost.AddTab(tabSpec3);


                TabHost.TabSpec tabSpec4 = moneyCalculationDetailsTabHost.NewTabSpec("tab4");
                {
                tabSpec4.SetContent(Resource.Id.moneyCalculationGoalGridLayout);
                    tabSpec4.SetIndicator(Resources.GetString(Resource.String.StringGoal));
                }
            moneyCalculationDetailsTabHost.AddTab(tabSpec4);
            }

            // Hook model to incomes tab
            HookModelToIncomesTab();

            // Hook model to spents tab
            HookModelToSpentsTab();

            // All four lists have subscribed, so each shows its stored items
            _model.PopulateMoneyFlowItems();

            // hook model to results tab
            HookModelToResultsTab();
        }

        /// <summary>
        /// Builds the nested stable/occasional tab host inside the incomes tab, then wires both
        /// lists the same way. They differ only in the list adapter, the model events and add
        /// methods used, and the flag passed to the suggestions adapter: true for stable, false for
        /// occasional.
        /// </summary>
        void HookModelToIncomesTab()
        {
            var incomesTabHost = FindViewById<TabHost>(Resource.Id.incomesTabHost);
            {
                incomesTabHost.Setup();
                
                TabHost.TabSpec tabSpec1 = incomesTabHost.NewTabSpec("sub1tab1");
                {
                    tabSpec1.SetContent(Resource.Id.setIncomesDetailsGridLayout);
                    tabSpec1.SetIndicator(Resources.GetString(Resource.String.StringStableIncome));
                }
                incomesTabHost.AddTab(tabSpec1);

                TabHost.TabSpec tabSpec2 = incomesTabHost.NewTabSpec("sub1tab2");
                {
                    tabSpec2.SetContent(Resource.Id.unsetIncomesDetailsGridLayout);
                    tabSpec2.SetIndicator(Resources.GetString(Resource.String.StringOccasionalIncome));
                }
                incomesTabHost.AddTab(tabSpec2);
            }

            // Stable Incomes
            {
                var stableIncomesListView =
                    FindViewById<ListView>(Resource.Id.stableIncomesListView);

                stableIncomesListView.Adapter = new StableIncomesAdapter(this, _model);

                var stableIncomesItemNameTextView =
                    FindViewById<AutoCompleteTextView>(Resource.Id.stableIncomesItemNameTextView);
                // Only the model's events fill the box; typing is not written back to the model.
                // The add button reads the box's Text directly.
                _model.Incomes.NewStableMoneyFlowItemNameChanged += (object sender, EventArgs e) =>
                {
                    stableIncomesItemNameTextView.Text = _model.Incomes.NewStableMoneyFlowItemName;
                };

                // Suggestions come from the Incomes collection; the true flag separates this box's
                // suggestions from the occasional box, which passes false.
                stableIncomesItemNameTextView.Adapter = 
                    new MoneyFlowItemNameSuggestionsAdapter(this, _model.Incomes, true);

                var addStableIncomeButton = FindViewById<Button>(Resource.Id.addStableIncomeButton);
                addStableIncomeButton.Click += (object sender, EventArgs e) =>
                {
                    // The typed text goes to the model unchanged. Empty or duplicate names are
                    // left to AddNewStableIncome.
                    _model.AddNewStableIncome(stableIncomesItemNameTextView.Text);
                };
            }

            // Occasional Incomes
            {
                var occasionalIncomesListView =
                    FindViewById<ListView>(Resource.Id.occasionalIncomesListView);

                occasionalIncomesListView.Adapter = new OccasionalIncomesAdapter(this, _model);

                var occasionalIncomesItemNameTextView =
                    FindViewById<AutoCompleteTextView>(Resource.Id.occasionalIncomesItemNameTextView);
                // Mirrors the stable box: the occasional income box shows whatever name the model
                // announces for its next occasional item.
                _model.Incomes.NewOccasionalMoneyFlowItemNameChanged += (object sender, EventArgs e) =>
                {
                    occasionalIncomesItemNameTextView.Text = _model.Incomes.NewOccasionalMoneyFlowItemName;
                };

                occasionalIncomesItemNameTextView.Adapter =
                    new MoneyFlowItemNameSuggestionsAdapter(this, _model.Incomes, false);

                var addOccasionalIncomeButton = FindViewById<Button>(Resource.Id.addOccasionalIncomeButton);
                addOccasionalIncomeButton.Click += (object sender, EventArgs e) =>
                {
                    _model.AddNewOccasionalIncome(occasionalIncomesItemNameTextView.Text);
                };
            }
        }

        /// <summary>
        /// Wires the spents tab over _model.Spents in the same pattern as the incomes tab, with its
        /// own nested tab host and its own add methods.
        /// </summary>
        void HookModelToSpentsTab()
        {
            var spentsTabHost = FindViewById<TabHost>(Resource.Id.spentsTabHost);
            {
                spentsTabHost.Setup();

                TabHost.TabSpec tabSpec1 = spentsTabHost.NewTabSpec("sub2tab1");
                {
                    tabSpec1.SetContent(Resource.Id.spentsSetIncomesDetailsGridLayout);
                    tabSpec1.SetIndicator(Resources.GetString(Resource.String.StringOccasionalIncome));
                }
                spentsTabHost.AddTab(tabSpec1);

                TabHost.TabSpec tabSpec2 = spentsTabHost.NewTabSpec("sub2tab2");
                {
                    tabSpec2.SetContent(Resource.Id.spentsUnsetIncomesDetailsGridLayout);
                    tabSpec2.SetIndicator(Resources.GetString(Resource.String.StringStableIncome));
                }
                spentsTabHost.AddTab(tabSpec2);
            }

            // Stable Spents
            {
                var stableSpentsListView =
                    FindViewById<ListView>(Resource.Id.stableSpentsListView);

                stableSpentsListView.Adapter = new StableSpentsAdapter(this, _model);

                var stableSpentsItemNameTextView =
                    FindViewById<AutoCompleteTextView>(Resource.Id.stableSpentsItemNameTextView);
                // The stable spent box follows the model's pending stable spent name; typing does
                // not change the model until the add button is pressed.
                _model.Spents.NewStableMoneyFlowItemNameChanged += (object sender, EventArgs e) =>
                {
                    stableSpentsItemNameTextView.Text = _model.Spents.NewStableMoneyFlowItemName;
                };

                stableSpentsItemNameTextView.Adapter =
                    new MoneyFlowItemNameSuggestionsAdapter(this, _model.Spents, true);

                var addStableSpentButton = FindViewById<Button>(Resource.Id.addStableSpentButton);
                addStableSpentButton.Click += (object sender, EventArgs e) =>
                {
                    // The typed name is handed to the model as-is when the button is clicked.
                    _model.AddNewStableSpent(stableSpentsItemNameTextView.Text);
                };
            }

            // Occasional Spents
            {
                var occasionalSpentsListView =
                    FindViewById<ListView>(Resource.Id.occasionalSpentsListView);

                occasionalSpentsListView.Adapter = new OccasionalSpentsAdapter(this, _model);

                var occasionalSpentsItemNameTextView =
                    FindViewById<AutoCompleteTextView>(Resource.Id.occasionalSpentsItemNameTextView);
                _model.Spents.NewOccasionalMoneyFlowItemNameChanged += (object sender, EventArgs e) =>
                {
                    occasionalSpentsItemNameTextView.Text = _model.Spents.NewOccasionalMoneyFlowItemName;
                };

                occasionalSpentsItemNameTextView.Adapter =
                    new MoneyFlowItemNameSuggestionsAdapter(this, _model.Spents, false);

                var addOccasionalSpentButton = FindViewById<Button>(Resource.Id.addOccasionalSpentButton);
                addOccasionalSpentButton.Click += (object sender, EventArgs e) =>
                {
                    // The typed name is handed to the model as-is, the same as for the stable
                    // spent button.
                    _model.AddNewOccasionalSpent(occasionalSpentsItemNameTextView.Text);
                };
            }
        }

        /// <summary>
        /// First sets the size spinner from the stored period size, then maps later selections back
        /// to spans. It also binds the period list and the report list to the model.
        /// </summary>
        void HookModelToResultsTab()
        {
            Spinner reportPeriodSizeSpinner = FindViewById<Spinner>(Resource.Id.reportPeriodSizeSpinner);
            // Only spans of exactly 1, 7, 30 or 365 days select a position; for example, 30 days
            // selects position 2. Any other size leaves the spinner at its default position.
            if (_model.Report.CurrentReportPeriodSize == TimeSpan.FromDays(1))
            {
                // One day
                reportPeriodSizeSpinner.SetSelection(0);
            }
            if (_model.Report.CurrentReportPeriodSize == TimeSpan.FromDays(7))
            {
                // One week
                reportPeriodSizeSpinner.SetSelection(1);
            }
            if (_model.Report.CurrentReportPeriodSize == TimeSpan.FromDays(30))
            {
                // One month (thirty days)
                reportPeriodSizeSpinner.SetSelection(2);
            }
            if (_model.Report.CurrentReportPeriodSize == TimeSpan.FromDays(365))
            {
                // One year
                reportPeriodSizeSpinner.SetSelection(3);
            }
            // The reverse mapping of the checks above. A position outside 0–3 leaves the stored
            // size unchanged.
            reportPeriodSizeSpinner.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                switch (reportPeriodSizeSpinner.SelectedItemPosition)
                {
                    case 0:
                        // One Day
                        _model.Report.CurrentReportPeriodSize = TimeSpan.FromDays(1);
                        break;

                    case 1:
                        // One Week
                        _model.Report.CurrentReportPeriodSize = TimeSpan.FromDays(7);
                        break;

                    case 2:
                        // One Month (thirty days)
                        _model.Report.CurrentReportPeriodSize = TimeSpan.FromDays(30);
                        break;

                    case 3:
                        // One Year
                        _model.Report.CurrentReportPeriodSize = TimeSpan.FromDays(365);
                        break;
                }
            };

            Spinner reportPeriodSpinner = FindViewById<Spinner>(Resource.Id.reportPeriodSpinner);
            reportPeriodSpinner.Adapter = new ReportPeriodsAdapter(this, _model);
            // ElementAtOrDefault yields null for -1 or a position past the end of PeriodReports,
            // so such a selection sets the current report to null.
            reportPeriodSpinner.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                _model.Report.CurrentPeriodReport =
                    _model.Report.PeriodReports.ElementAtOrDefault(reportPeriodSpinner.SelectedItemPosition);
            };
            
            ListView incomesReportListView = FindViewById<ListView>(Resource.Id.incomesReportListView);
            // Lists the report lines through ReportAdapter, which is built over the whole model.
            incomesReportListView.Adapter = new ReportAdapter(this, _model);
        }

        /// <summary>
        /// The totals are nullable so that a null report blanks all three fields instead of showing
        /// zeros.
        /// </summary>
        void Report_CurrentPeriodReportChanged(object sender, EventArgs e)
        {
            var currentPeriodReport = _model.Report.CurrentPeriodReport;

            decimal? totalIncome =
                    currentPeriodReport == null ? null : currentPeriodReport.GetTotalIncomes();

            decimal? totalSpent =
                    currentPeriodReport == null ? null : currentPeriodReport.GetTotalSpents();

            var incomesTextView = FindViewById<TextView>(Resource.Id.incomesTextView);
            var spentsTextView = FindViewById<TextView>(Resource.Id.spentsTextView);
            var profitTextView = FindViewById<TextView>(Resource.Id.profitTextView);
            
            // "0.##" keeps at most two decimals and drops trailing zeros: 1250.50 shows "1250.5",
            // 1250.00 shows "1250" and 3.456 shows "3.46".
            incomesTextView.Text = 
                totalIncome.HasValue ?
                totalIncome.Value.ToString("0.##") :
                string.Empty;

            spentsTextView.Text = 
                totalSpent.HasValue ?
                totalSpent.Value.ToString("0.##") :
                string.Empty;

            // Profit is income minus spent; for example, 1200 − 450.25 shows "749.75". It is blank
            // unless both totals exist.
            profitTextView.Text =
                totalIncome.HasValue && totalSpent.HasValue ?
                (totalIncome - totalSpent).Value.ToString("0.##") :
                string.Empty;

            // Green appears only for strictly positive profit, so zero or a loss shows red. With
            // no report, the text is cleared but the color stays as last set.
            if (totalIncome.HasValue && totalSpent.HasValue)
            {
                profitTextView.SetTextColor(
                (totalIncome - totalSpent) > 0 ?
                this.Resources.GetColor(Resource.Color.Green) :
                this.Resources.GetColor(Resource.Color.Red));
            }
        }
    }
}
