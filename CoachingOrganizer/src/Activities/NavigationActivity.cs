/*
 * Shows the main model's periods and their goals in an expandable list. On start it finds the
 * launching MainActivity through the handle passed in the "Upper" extra, takes its model and binds
 * a NavigationAdapter to the list. With no handle, the layout is shown with nothing bound.
 */
using System;

using Android.App;

using Android.Widget;
using Android.OS;
using Android.Runtime;

using CoachingOrganizer.Models;
using CoachingOrganizer.Adapters;

namespace CoachingOrganizer.Activities
{
    [Activity (Label = "My Activity")]
    public class NavigationActivity : Activity
    {
        MainModel _model;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            // A missing extra reads as 0, which becomes IntPtr.Zero and skips the lookup.
            var UpperRef = new IntPtr(Intent.GetLongExtra("Upper", 0));
            if(UpperRef != IntPtr.Zero)
            {
                var upper = Java.Lang.Object.GetObject<MainActivity>(UpperRef, JniHandleOwnership.DoNotTransfer);
                _model = upper.GetModel();
            }
            SetContentView (Resource.Layout.NavigationMainLayout);
            HookModel();
        }

        void HookModel()
        {
            if(_model == null)
                return;
            var navigationExpList = FindViewById<ExpandableListView>(Resource.Id.NavigationExpList);
            navigationExpList.SetAdapter(new NavigationAdapter(this, _model));
        }
    }
}
