/*
 * Hosts the period list screen: it owns one MainModel, binds it to the list through PeriodsAdapter
 * and adds periods from a button. Whenever the model's current period is set, it opens the period
 * details screen, and the options menu either opens navigation or finishes. Both started
 * activities get this activity's handle as a long under the key "Upper".
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using CoachingOrganizer.Activities;
using CoachingOrganizer.Adapters;
using CoachingOrganizer.Models;
using CoachingOrganizer.Models.Tools.MoodLevel;

namespace CoachingOrganizer
{
    [Activity(Label = "CoachingOrganizer", MainLauncher = true, Icon = "@drawable/icon")]
    public class MainActivity : Activity
    {
        private NavigationActivity _rootActivity;
        private MainModel _model = new MainModel();
        
        public MainActivity()
        {
            // Subscribed in the constructor, before OnCreate builds the list, so a details tap on
            // any row reaches Model_CurrentPeriodChanged.
            _model.CurrentPeriodChanged += Model_CurrentPeriodChanged;
        }

        public PeriodModel GetCurrentPeriod()
        {
            return _model.CurrentPeriod;
        }

        public MainModel GetModel()
        {
            return _model;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView (Resource.Layout.Main);

            var addPeriodButton = FindViewById<Button>(Resource.Id.AddPeriodButton);
            addPeriodButton.Click += delegate { _model.AddNewPeriod(); };
        
            var periodsListView = FindViewById<ListView>(Resource.Id.periodsListView);
            periodsListView.Adapter = new PeriodsAdapter(this, _model);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Ids 0 and 256 are the values matched in OnOptionsItemSelected; group and order reuse
            // the same numbers.
            menu.Add(0, 0, 0, Resource.String.Explore);
            menu.Add(256, 256, 256, Resource.String.Exit);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case 0: Explore(); break;
                case 256: Finish(); break;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void Explore()
        {
            var intent = new Intent(this, typeof (NavigationActivity));
            intent.PutExtra("Upper", Handle.ToInt64());
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Runs on every assignment of CurrentPeriod, even of the same period, so each details tap
        /// starts a new details activity.
        /// </summary>
        private void Model_CurrentPeriodChanged(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof (PeriodDetailsActivity));
            intent.PutExtra("Upper", Handle.ToInt64());
            StartActivity(intent);
        }
    }
}
