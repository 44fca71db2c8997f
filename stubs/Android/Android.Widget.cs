// Stand-in for Android.Widget (Mono.Android): only the types and members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = string.Empty;

        internal Color? TextColor;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        internal override string State
        {
            get { return "\"" + _text + "\"" + (TextColor.HasValue ? " color=" + TextColor.Value : string.Empty); }
        }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    /// <summary>
    /// Text the user types goes through the adapter's filter; the adapter's rows are the drop-down.
    /// </summary>
    public class AutoCompleteTextView : EditText
    {
        internal readonly AdapterRows DropDown;

        public AutoCompleteTextView()
        {
            DropDown = new AdapterRows(null);
        }

        public BaseAdapter Adapter
        {
            get { return DropDown.Adapter; }
            set { DropDown.Adapter = value; }
        }

        internal void Type(string text)
        {
            Text = text;
            if (Adapter is IFilterable filterable)
                filterable.Filter.Run(text);
        }

        internal override IEnumerable<View> Children
        {
            get { return DropDown.Rows; }
        }
    }

    public class ImageView : View
    {
        internal Bitmap Bitmap;

        public void SetImageBitmap(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        internal override string State
        {
            get { return Bitmap == null ? "no bitmap" : $"bitmap {Bitmap.Width}x{Bitmap.Height}"; }
        }
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class FrameLayout : ViewGroup
    {
    }

    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> _tabs = new List<TabSpec>();
        int _currentTab;

        public event EventHandler<EventArgs> TabChanged;

        public int CurrentTab
        {
            get { return _currentTab; }
            set
            {
                // The value is stored unchecked and TabChanged fires even when the tab is already
                // current; Android's CurrentTab setter ignores an index that is out of range or
                // equal to the current one.
                _currentTab = value;
                TabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing in this stub, while Android's Setup looks up the TabWidget and the tab
        /// content FrameLayout by their IDs and throws when they are missing.
        /// </summary>
        public void Setup()
        {
        }

        public TabSpec NewTabSpec(string tag)
        {
            // The tag is dropped in this stub; Android keeps it on the TabSpec and reports it as
            // the current tab's tag.
            return new TabSpec();
        }

        public void AddTab(TabSpec tabSpec)
        {
            tabSpec.Content = Find(tabSpec.ContentId);
            _tabs.Add(tabSpec);
        }

        /// <summary>
        /// The contents of the tabs that are not current: they are not printed.
        /// </summary>
        internal IEnumerable<View> HiddenTabs
        {
            get { return _tabs.Where((t, i) => i != _currentTab).Select(t => t.Content); }
        }

        internal override string State
        {
            get { return "tabs: " + string.Join(" | ", _tabs.Select((t, i) => i == _currentTab ? "[" + t.Indicator + "]" : t.Indicator)); }
        }

        public class TabSpec : Java.Lang.Object
        {
            internal int ContentId;
            internal View Content;
            internal string Indicator;

            public TabSpec SetContent(int viewId)
            {
                ContentId = viewId;
                return this;
            }

            public TabSpec SetIndicator(string label)
            {
                Indicator = label;
                return this;
            }
        }
    }

    public class DatePicker : FrameLayout
    {
        public int Year { get; private set; } = DateTime.Today.Year;

        public int Month { get; private set; } = DateTime.Today.Month - 1;

        public int DayOfMonth { get; private set; } = DateTime.Today.Day;

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }

        public event EventHandler DateChanged;

        internal void SetByUser(int year, int month, int dayOfMonth)
        {
            UpdateDate(year, month, dayOfMonth);
            DateChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override string State
        {
            get { return $"{Year:0000}-{Month + 1:00}-{DayOfMonth:00}"; }
        }
    }

    public class TimePicker : FrameLayout
    {
        public Java.Lang.Integer CurrentHour { get; set; } = new Java.Lang.Integer(0);

        public Java.Lang.Integer CurrentMinute { get; set; } = new Java.Lang.Integer(0);

        public event EventHandler TimeChanged;

        internal void SetByUser(int hour, int minute)
        {
            CurrentHour = new Java.Lang.Integer(hour);
            CurrentMinute = new Java.Lang.Integer(minute);
            TimeChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override string State
        {
            get { return $"{(int)CurrentHour:00}:{(int)CurrentMinute:00}"; }
        }
    }

    public class SurfaceView : View
    {
    }

    public class VideoView : SurfaceView
    {
        readonly SurfaceHolder _holder = new SurfaceHolder();

        public ISurfaceHolder Holder
        {
            get { return _holder; }
        }

        /// <summary>
        /// Playback is not started in this stub; on Android, Start begins playing the video.
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Called by the layout pass: the surface exists once the view is laid out.
        /// </summary>
        internal void LaidOut()
        {
            _holder.Created(Width, Height);
        }

        class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            readonly List<ISurfaceHolderCallback> _waiting = new List<ISurfaceHolderCallback>();

            public void SetType(SurfaceType type)
            {
            }

            public void AddCallback(ISurfaceHolderCallback callback)
            {
                _waiting.Add(callback);
            }

            public void RemoveCallback(ISurfaceHolderCallback callback)
            {
                _waiting.Remove(callback);
            }

            internal void Created(int width, int height)
            {
                foreach (var callback in _waiting.ToArray())
                {
                    // Each callback is dropped once it has been told of the surface, so it hears
                    // of no later change or destruction; Android keeps callbacks until
                    // RemoveCallback.
                    _waiting.Remove(callback);
                    callback.SurfaceCreated(this);
                    // The format is fixed at Rgb565 here, whereas Android reports the surface's
                    // actual pixel format.
                    callback.SurfaceChanged(this, Format.Rgb565, width, height);
                }
            }
        }
    }

    /// <summary>
    /// Rows that a list builds from its adapter when the adapter is set and on every change.
    /// </summary>
    internal class AdapterRows
    {
        readonly ViewGroup _owner;
        BaseAdapter _adapter;
        internal List<View> Rows = new List<View>();
        internal Action Changed;

        public AdapterRows(ViewGroup owner)
        {
            _owner = owner;
        }

        public BaseAdapter Adapter
        {
            get { return _adapter; }
            set
            {
                if (_adapter != null)
                    _adapter.Observers.Remove(Build);
                _adapter = value;
                if (_adapter != null)
                    _adapter.Observers.Add(Build);
                Build();
            }
        }

        void Build()
        {
            // Every row is built at once with a null convertView, so no row is ever reused;
            // Android builds only the rows on screen and passes old rows back for recycling.
            Rows = _adapter == null ? new List<View>() : Enumerable.Range(0, _adapter.Count).Select(i => _adapter.GetView(i, null, _owner)).ToList();
            Changed?.Invoke();
        }
    }

    public class AdapterView : ViewGroup
    {
        public class ItemSelectedEventArgs : EventArgs
        {
            public int Position { get; }

            public ItemSelectedEventArgs(int position)
            {
                Position = position;
            }
        }
    }

    public class ListView : AdapterView
    {
        internal readonly AdapterRows List;

        public ListView()
        {
            List = new AdapterRows(this);
        }

        public BaseAdapter Adapter
        {
            get { return List.Adapter; }
            set { List.Adapter = value; }
        }

        internal override IEnumerable<View> Children
        {
            get { return Views.Concat(List.Rows); }
        }

        internal override string State
        {
            get { return List.Rows.Count + " rows"; }
        }
    }

    /// <summary>
    /// Spinner and Gallery: a list with one selected row, reported through ItemSelected.
    /// </summary>
    public abstract class AbsSpinner : ListView
    {
        int _position;
        internal bool Reported;

        protected AbsSpinner(bool selectsFirst)
        {
            _position = selectsFirst ? 0 : -1;
            List.Changed = () =>
            {
                if (_position >= List.Rows.Count)
                    _position = List.Rows.Count - 1;
                if (_position < 0 && selectsFirst && List.Rows.Count > 0)
                    _position = 0;
            };
        }

        public int SelectedItemPosition
        {
            get { return _position; }
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public void SetSelection(int position)
        {
            if (position == _position)
                return;
            _position = position;
            RaiseItemSelected();
        }

        internal void RaiseItemSelected()
        {
            Reported = true;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(_position));
        }

        internal void SetEntries(string[] entries)
        {
            List.Rows = entries.Select(e => (View)new TextView { Text = e }).ToList();
        }

        internal override string State
        {
            get { return "selected " + _position + ", " + List.Rows.Count + " rows"; }
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner() : base(true)
        {
        }
    }

    public class Gallery : AbsSpinner
    {
        public Gallery() : base(false)
        {
        }
    }

    public class ExpandableListView : AdapterView
    {
        BaseExpandableListAdapter _adapter;
        internal List<(View Group, List<View> Children)> Groups = new List<(View, List<View>)>();

        public void SetAdapter(BaseExpandableListAdapter adapter)
        {
            _adapter = adapter;
            adapter.Observers.Add(Build);
            Build();
        }

        void Build()
        {
            // Every group is treated as expanded and all its children are built; in Android,
            // groups start collapsed until the user expands them.
            Groups = Enumerable.Range(0, _adapter.GroupCount)
                .Select(g => (_adapter.GetGroupView(g, true, null, this),
                    Enumerable.Range(0, _adapter.GetChildrenCount(g))
                        .Select(c => _adapter.GetChildView(g, c, c == _adapter.GetChildrenCount(g) - 1, null, this)).ToList()))
                .ToList();
        }

        internal override IEnumerable<View> Children
        {
            get { return Groups.SelectMany(g => new[] { g.Group }.Concat(g.Children)); }
        }

        internal override string State
        {
            get { return Groups.Count + " groups"; }
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        internal readonly List<Action> Observers = new List<Action>();

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract int Count { get; }

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            foreach (var observer in Observers.ToArray())
                observer();
        }
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object
    {
        internal readonly List<Action> Observers = new List<Action>();

        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);

        public abstract long GetChildId(int groupPosition, int childPosition);

        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

        public abstract int GetChildrenCount(int groupPosition);

        public abstract Java.Lang.Object GetGroup(int groupPosition);

        public abstract long GetGroupId(int groupPosition);

        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

        public abstract int GroupCount { get; }

        public abstract bool HasStableIds { get; }

        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public void NotifyDataSetChanged()
        {
            foreach (var observer in Observers.ToArray())
                observer();
        }
    }

    public interface IFilterable
    {
        Filter Filter { get; }
    }

    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);

        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        internal void Run(string text)
        {
            var constraint = new Java.Lang.CharSequence(text);
            // Both steps run at once on the calling thread; Android runs PerformFiltering on a
            // worker thread and PublishResults afterwards on the UI thread.
            PublishResults(constraint, PerformFiltering(constraint));
        }

        public class FilterResults : Java.Lang.Object
        {
            public Java.Lang.Object Values { get; set; }

            public int Count { get; set; }
        }
    }

    public enum ToastLength
    {
        Short,
        Long
    }

    public class Toast : Java.Lang.Object
    {
        readonly string _text;

        Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            // The duration is ignored, and Show only records the text on the device; Android
            // displays the toast for that duration.
            return new Toast(context.Resources.GetString(resId));
        }

        public void Show()
        {
            Device.Current.ShowToast(_text);
        }
    }
}
