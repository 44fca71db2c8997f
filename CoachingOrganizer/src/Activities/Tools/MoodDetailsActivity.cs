/*
 * Lets the user pick a day of a mood-level tool, edit and save that day's readings, and see them
 * as a line chart. The tool model comes from the launching GoalDetailsActivity through the "Upper"
 * handle. HookModel builds a details tab, a chart tab, a day spinner and a save button. Picking a
 * day sets SelectedDay, and the change event then rebinds the readings list and redraws the chart
 * through HookDayCacheModel. Collection changes and saves set _valuesChanged, which lets the chart
 * redraw once on the next switch to its tab.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Runtime;
using System.Collections.Specialized;
using System.Linq;
using CoachingOrganizer.Models.Tools.MoodLevel;
using Android.Views;
using CoachingOrganizer.Adapters.Tools.MoodLevel;
using Android.Util;

namespace CoachingOrganizer.Activities.Tools
{
    [Activity (Label = "My Activity")]
    public class MoodDetailsActivity : Activity
    {
        MoodLevelModel _model;
        Bitmap _lastChartBitmap;
        /// <summary>
        /// Marks the chart as out of date; it is cleared only after the chart tab redraws.
        /// </summary>
        bool _valuesChanged;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);

            var UpperRef = new IntPtr(Intent.GetLongExtra("Upper", 0));
            if(UpperRef != IntPtr.Zero)
            {
                var upper = Java.Lang.Object.GetObject<GoalDetailsActivity>(UpperRef, JniHandleOwnership.DoNotTransfer);
                // The as-cast leaves _model null when the current tool is of another kind, and
                // HookModel then returns at once.
                _model = upper.GetCurrentTool() as MoodLevelModel;
            }
            SetContentView (Resource.Layout.MoodLevelMainLayout);
            HookModel();
        }

        protected override void OnDestroy ()
        {
            base.OnDestroy ();

            var spinner = FindViewById<Spinner>(Resource.Id.MoodDaysSpinner);
            // Frees the spinner's adapter and the last chart bitmap, both created by this screen.
            if(spinner.Adapter != null)
                spinner.Adapter.Dispose();
            if(_lastChartBitmap != null)
                _lastChartBitmap.Dispose();

            // A closed screen no longer draws the tool's days
            if(_model != null)
            {
                _model.ValuesCollectionChanged -= Model_ValuesCollectionChanged;
                _model.SelectedDayChanged -= Model_SelectedDayChanged;
            }
        }

        void HookModel()
        {
            if(_model == null)
                return;
            _model.ValuesCollectionChanged += Model_ValuesCollectionChanged;
            _model.SelectedDayChanged += Model_SelectedDayChanged;

            var moodTabHost = FindViewById<TabHost>(Resource.Id.MoodTabHost);
            moodTabHost.Setup();

            var detailsTab = moodTabHost.NewTabSpec("tab1");
            detailsTab.SetContent(Resource.Id.MoodDetailsLinearLayout);
            detailsTab.SetIndicator(Resources.GetString(Resource.String.MoodLevelDetailsTabText));
            moodTabHost.AddTab(detailsTab);

            var chartTab = moodTabHost.NewTabSpec("tab2");
            chartTab.SetContent(Resource.Id.MoodChartTab);
            chartTab.SetIndicator(Resources.GetString(Resource.String.MoodLevelChartTabText));
            moodTabHost.AddTab(chartTab);

            var moodDaysSpinner = FindViewById<Spinner>(Resource.Id.MoodDaysSpinner);
            moodDaysSpinner.Adapter = new MoodDaysAdapter(this, _model);
            moodDaysSpinner.ItemSelected += delegate
            {
                // ElementAtOrDefault gives null for a position past the end of Days, and that null
                // becomes the selected day.
                _model.SelectedDay = _model.Days.ElementAtOrDefault(moodDaysSpinner.SelectedItemPosition);
            };

            var saveButton = FindViewById<Button>(Resource.Id.MoodSaveButton);
            saveButton.Click += delegate
            {
                 // The cache is pushed into its data object before being saved; the order matters
                 // because SaveToDAL persists what UpdateDAL prepared. A changed reading does not
                 // change the collection, so the flag is set here too.
                 _model.SelectedDay.UpdateDAL();
                 _model.SelectedDay.SaveToDAL();
                 _valuesChanged = true;
            };

            var moodChartImageView = FindViewById<ImageView>(Resource.Id.MoodChartImageView);
            var moodLevelTabsLinearLayout = FindViewById<LinearLayout>(Resource.Id.MoodLevelTabsLinearLayout);
            moodTabHost.TabChanged += delegate
            {
                // Tab index 1 is the chart tab added second above.
                if(_valuesChanged && moodTabHost.CurrentTab == 1 && _model.SelectedDay != null)
                {
                    // Uses the tab layout's current size so the chart fills that area; Date.Date
                    // drops the time of day before the lookup.
                    DrawMoodChart(moodChartImageView, _model.EnumerateDayValues(_model.SelectedDay.Date.Date).ToArray(), moodLevelTabsLinearLayout.Width, moodLevelTabsLinearLayout.Height);
                    _valuesChanged = false;
                }
            };
        }

        /// <summary>
        /// Runs on every selected-day change; Save and the chart tab, hooked once in HookModel,
        /// act on whichever day is selected then.
        /// </summary>
        void HookDayCacheModel(Activity activity, MoodDayCacheModel moodDayCacheModel)
        {
            var moodValuesListView = activity.FindViewById<ListView>(Resource.Id.MoodValuesListView);
            // Runs on each selection change, so the previous day's adapter is disposed before a
            // new one is bound.
            if(moodValuesListView.Adapter != null)
                moodValuesListView.Adapter.Dispose();
            moodValuesListView.Adapter = new MoodValuesAdapter(activity, moodDayCacheModel);

            var moodChartImageView = activity.FindViewById<ImageView>(Resource.Id.MoodChartImageView);
            var moodLevelTabsLinearLayout = FindViewById<LinearLayout>(Resource.Id.MoodLevelTabsLinearLayout);

            if(_model.SelectedDay != null)
                DrawMoodChart(moodChartImageView, _model.EnumerateDayValues(moodDayCacheModel.Date.Date).ToArray(), moodLevelTabsLinearLayout.Width, moodLevelTabsLinearLayout.Height);
        }

        /// <summary>
        /// Draws moodValues as connected red segments on a new ARGB_8888 bitmap of the given size,
        /// at 4 bytes per pixel, so a 300 by 200 chart takes 240,000 bytes. The bitmap is kept in
        /// _lastChartBitmap so the next draw or OnDestroy can dispose it.
        /// </summary>
        void DrawMoodChart(ImageView moodChartImageView, MoodValueModel[] moodValues, int width, int height)
        {
            // The old bitmap is disposed, and a full collection with pending finalizers is run,
            // before anything new is allocated.
            if(_lastChartBitmap != null)
            {
                _lastChartBitmap.Dispose();
                _lastChartBitmap = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            // Before layout the width or height is 0, and the method stops here with no chart
            // drawn.
            if(width == 0 || height == 0)
                return;

            var chartBitmap = _lastChartBitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            var moodCanvas = new Canvas(chartBitmap);
            moodCanvas.DrawRect(0, 0, width, height, new Paint{ Color = Android.Graphics.Color.White});
            // A black rectangle inset by 2 pixels leaves a 2-pixel white frame.
            moodCanvas.DrawRect(2, 2, width - 2, height - 2, new Paint{ Color = Android.Graphics.Color.Black});

            // Each value gets an equal horizontal step: 4 values on a 300-wide canvas give dx =
            // 75.
            float dx = (float)moodCanvas.Width / moodValues.Length;
            // Each unit of value moves a point a tenth of the height up from the middle. With a
            // height of 200, a value of 3 lands at y = 100 - 3 * 20 = 40, and values from -5 to 5
            // span the full height.
            float heightMultiplier = moodCanvas.Height / 10.0f;
            float halfHeight = moodCanvas.Height / 2.0f;

            var linePaint = new Paint{ Color = Android.Graphics.Color.Red };

            int i = 0;
            // One segment joins each pair of neighbouring values, so n values give n - 1 segments;
            // with 4 values and dx = 75, the segments start at x = 0, 75 and 150.
            for(float x = 0; x < moodCanvas.Width && i < moodValues.Length - 1; i++, x += dx)
            {
                moodCanvas.DrawLine(x, halfHeight - (float)moodValues[i].Value * heightMultiplier, x + dx, halfHeight - (float)moodValues[i+1].Value * heightMultiplier, linePaint);
            }

            moodChartImageView.SetImageBitmap(chartBitmap);
        }

        void Model_SelectedDayChanged(object sender, System.EventArgs e)
        {
            HookDayCacheModel(this, _model.SelectedDay);
        }

        void Model_ValuesCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only flags the change; the chart is redrawn when the chart tab is next shown.
            _valuesChanged = true;
        }
    }
}
