// Stand-in for Android.App (Mono.Android): only the types and members the app calls.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public string Icon { get; set; }
    }

    public class Activity : Context
    {
        internal View Content;
        internal Menu Menu;

        public Intent Intent { get; internal set; }

        public LayoutInflater LayoutInflater { get; } = new LayoutInflater();

        public Context ApplicationContext
        {
            // Returns the activity itself, unlike Android, which returns the separate application
            // context.
            get { return this; }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public void SetContentView(int layoutResID)
        {
            Content = LayoutInflater.Inflate(layoutResID, null, false);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Content == null ? null : Content.FindViewById<T>(id);
        }

        public void StartActivity(Intent intent)
        {
            Device.Current.Start(intent);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            // The request code is dropped, so unlike Android no result reaches the activity.
            Device.Current.Start(intent);
        }

        public void Finish()
        {
            Device.Current.Finish(this);
        }

        public void RunOnUiThread(Action action)
        {
            Device.Current.RunOnUiThread(action);
        }

        internal void Create()
        {
            OnCreate(null);
        }

        internal void Destroy()
        {
            OnDestroy();
        }
    }
}
