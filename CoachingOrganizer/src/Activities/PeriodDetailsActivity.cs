/*
 * Shows one period's goals and lets the user add new goals by title. On start it reaches the
 * launching MainActivity through the handle in the "Upper" extra and takes its current period.
 * HookModel then wires the add button and the goal list to that period. Each change of the
 * period's current goal starts a goal screen, which is handed this activity's handle. OnDestroy
 * drops that subscription.
 */
using System;

using Android.App;

using Android.Widget;
using Android.OS;
using Android.Runtime;

using CoachingOrganizer.Models;
using CoachingOrganizer.Adapters;
using Android.Content;

namespace CoachingOrganizer.Activities
{
    [Activity (Label = "PeriodDetailsActivity")]          
    public class PeriodDetailsActivity : Activity
    {
        PeriodModel _model;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);

            var UpperRef = new IntPtr(Intent.GetLongExtra("Upper", 0));
            if(UpperRef != IntPtr.Zero)
            {
                // DoNotTransfer wraps the existing Java peer without taking ownership of the
                // handle.
                var upper = Java.Lang.Object.GetObject<MainActivity>(UpperRef, JniHandleOwnership.DoNotTransfer);
                _model = upper.GetCurrentPeriod();
            }
            SetContentView (Resource.Layout.PeriodDetailsLayout);

            HookModel();
        }

        protected override void OnDestroy ()
        {
            base.OnDestroy ();

            // A closed screen no longer opens goal screens
            if(_model != null)
                _model.CurrentGoalChanged -= Model_CurrentGoalChanged;
        }

        /// <summary>
        /// Returns null when no period was obtained on start.
        /// </summary>
        public GoalModel GetCurrentGoal()
        {
            return _model != null ? _model.CurrentGoal : null;
        }

        void HookModel()
        {
            if(_model == null)
                return;
            _model.CurrentGoalChanged += Model_CurrentGoalChanged;

            var addGoalButton = FindViewById<Button>(Resource.Id.AddGoalButton);
            var newGoalTitleText = FindViewById<EditText>(Resource.Id.NewGoalText);

            addGoalButton.Click += delegate
            {
                // The text is read at click time, so the title is whatever is typed when the
                // button is pressed.
                _model.AddNewGoal(newGoalTitleText.Text);
            };

            var goalsListView = FindViewById<ListView>(Resource.Id.GoalsListView);
            goalsListView.Adapter = new GoalsAdapter(this, _model);
        }

        void Model_CurrentGoalChanged (object sender, System.EventArgs e)
        {
            var intent = new Intent(this, typeof(GoalDetailsActivity));
            // Passes this activity's own handle under the same "Upper" key that OnCreate reads.
            intent.PutExtra("Upper", Handle.ToInt64());
            StartActivity(intent);
        }
    }
}
