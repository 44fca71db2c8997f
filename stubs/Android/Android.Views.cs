// Stand-in for Android.Views (Mono.Android): only the types and members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Util;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public int Id { get; set; }

        public int Width { get; internal set; }

        public int Height { get; internal set; }

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Find(id);
        }

        internal View Find(int id)
        {
            return Id == id ? this : Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        }

        /// <summary>
        /// Every view under this one: child views, and the rows of lists.
        /// </summary>
        internal virtual IEnumerable<View> Children
        {
            get { return Enumerable.Empty<View>(); }
        }

        internal IEnumerable<View> All()
        {
            return new[] { this }.Concat(Children.SelectMany(c => c.All()));
        }

        internal virtual string State
        {
            get { return string.Empty; }
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Views = new List<View>();

        internal override IEnumerable<View> Children
        {
            get { return Views; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        internal static string Folder;

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = AppResource.Name("Layout", resource);
            // Root and attachToRoot are ignored, so the new tree is always returned unattached,
            // whereas Android adds it to root and returns root when attachToRoot is true.
            return Build(XDocument.Load(Path.Combine(Folder, "layout", name + ".xml")).Root);
        }

        static View Build(XElement element)
        {
            var kind = element.Name.LocalName;
            var type = typeof(View).Assembly.GetType("Android.Widget." + kind) ?? typeof(View).Assembly.GetType("Android.Views." + kind);
            // Only short class names from Android.Widget or Android.Views are found; Android also
            // inflates fully qualified custom views and tags such as include and merge.
            if (type == null)
                throw new InvalidOperationException("No view kind " + kind);
            var view = (View)Activator.CreateInstance(type, true);

            var id = (string)element.Attribute(XName.Get("id", AndroidNs));
            if (id != null)
                view.Id = AppResource.Id("Id", id.Substring(id.IndexOf('/') + 1));

            var text = (string)element.Attribute(XName.Get("text", AndroidNs));
            if (text != null && view is Widget.TextView textView)
                textView.Text = text.StartsWith("@string/") ? Content.Res.Resources.App.GetString(text.Substring(8)) : text;

            var entries = (string)element.Attribute(XName.Get("entries", AndroidNs));
            if (entries != null && view is Widget.Spinner spinner)
                spinner.SetEntries(Content.Res.Resources.App.GetStringArray(entries.Substring(7)));

            foreach (var child in element.Elements())
                ((ViewGroup)view).Views.Add(Build(child));
            return view;
        }
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    internal class Menu : IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, int titleRes)
        {
            var item = new MenuItem { ItemId = itemId, Order = order, Title = Content.Res.Resources.App.GetString(titleRes) };
            Items.Add(item);
            Items.Sort((a, b) => a.Order.CompareTo(b.Order));
            return item;
        }
    }

    internal class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }

        internal int Order;

        internal string Title;
    }

    public enum SurfaceType
    {
        Normal,
        PushBuffers
    }

    public interface ISurfaceHolder
    {
        void SetType(SurfaceType type);

        void AddCallback(ISurfaceHolderCallback callback);

        void RemoveCallback(ISurfaceHolderCallback callback);
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceChanged(ISurfaceHolder holder, Graphics.Format format, int width, int height);

        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }
}
