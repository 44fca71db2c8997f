// Part of the Android stand-in: the device itself. It keeps the stack of screens, takes the
// user's actions as commands and prints the shown screen as text. The device host and the tests
// both drive the app through it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using SkiaSharp;

namespace Android.App
{
    public class Device
    {
        public const int ScreenWidth = 480;
        public const int ScreenHeight = 800;

        readonly List<Activity> _screens = new List<Activity>();
        readonly ConcurrentQueue<Action> _uiQueue = new ConcurrentQueue<Action>();
        readonly StringBuilder _shown = new StringBuilder();
        readonly int _uiThread = Environment.CurrentManagedThreadId;
        int _work;

        internal readonly HashSet<int> Cameras = new HashSet<int>();

        public static Device Current { get; private set; }

        public string LastToast { get; private set; }

        public bool Running
        {
            get { return _screens.Count > 0; }
        }

        public Activity Screen
        {
            get { return _screens.LastOrDefault(); }
        }

        /// <summary>
        /// Starts the app's activity marked MainLauncher, with the resources copied beside the app.
        /// </summary>
        public static Device Start(Assembly app)
        {
            var folder = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            AppResource.Use(app);
            Resources.App = new Resources(folder);
            LayoutInflater.Folder = folder;
            var device = Current = new Device();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            device.Start(new Intent(null, main));
            device.Settle();
            return device;
        }

        internal void Start(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Target);
            activity.Intent = intent;
            _screens.Add(activity);
            activity.Create();
        }

        internal void Finish(Activity activity)
        {
            if (_screens.Remove(activity))
                activity.Destroy();
        }

        internal void RunOnUiThread(Action action)
        {
            if (Environment.CurrentManagedThreadId == _uiThread)
            {
                action();
                return;
            }
            // Work posted from another thread waits in this queue until Drain runs it during Run,
            // Print or Settle; Android's looper runs posted work as soon as the UI thread is free.
            _uiQueue.Enqueue(action);
            Interlocked.Decrement(ref _work);
        }

        /// <summary>
        /// Work under way off the UI thread (a snapshot), which ends in a RunOnUiThread.
        /// </summary>
        internal void WorkStarted()
        {
            Interlocked.Increment(ref _work);
        }

        internal void ShowToast(string text)
        {
            LastToast = text;
            _shown.AppendLine("toast: " + text);
        }

        public T Find<T>(string id) where T : View
        {
            var view = Screen.Content == null ? null : Screen.Content.Find(AppResource.Id("Id", id));
            if (view == null)
                throw new ArgumentException("No view " + id + " on this screen");
            return (T)view;
        }

        /// <summary>
        /// Carries out one command of the user's and gives back what the screen then shows.
        /// </summary>
        public string Run(string command)
        {
            Drain();
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count > 0)
            {
                var verb = words[0];
                words.RemoveAt(0);
                Execute(verb, words);
            }
            Settle();
            return Print();
        }

        public string Print()
        {
            Drain();
            var text = new StringBuilder(_shown.ToString());
            _shown.Clear();
            if (Screen == null)
                return text.AppendLine("(no screen left)").ToString();
            text.AppendLine("== " + Screen.GetType().Name);
            if (Screen.Content != null)
                Render(text, Screen.Content, 0, string.Empty, HiddenTabs());
            return text.ToString();
        }

        void Execute(string verb, List<string> words)
        {
            switch (verb)
            {
                case "tap":
                    Tap(words);
                    break;
                case "type":
                    var textView = (TextView)Target(words, 1);
                    var text = string.Join(" ", words);
                    if (textView is AutoCompleteTextView autoComplete)
                        autoComplete.Type(text);
                    else
                        textView.Text = text;
                    break;
                case "date":
                    var datePicker = (DatePicker)Target(words, 1);
                    var date = DateTime.ParseExact(words[0], "yyyy-MM-dd", null);
                    datePicker.SetByUser(date.Year, date.Month - 1, date.Day);
                    break;
                case "time":
                    var timePicker = (TimePicker)Target(words, 1);
                    var time = TimeSpan.Parse(words[0]);
                    timePicker.SetByUser(time.Hours, time.Minutes);
                    break;
                case "pick":
                    ((AbsSpinner)Target(words, 1)).SetSelection(int.Parse(words[0]));
                    break;
                case "tab":
                    ((TabHost)Target(words, 1)).CurrentTab = int.Parse(words[0]);
                    break;
                case "menu":
                    if (Screen.Menu == null)
                        Screen.OnCreateOptionsMenu(Screen.Menu = new Menu());
                    if (words.Count == 0)
                        _shown.AppendLine("menu: " + string.Join("  ", Screen.Menu.Items.Select((m, i) => $"[{i}] {m.Title}")));
                    else
                        Screen.OnOptionsItemSelected(Screen.Menu.Items[int.Parse(words[0])]);
                    break;
                case "save":
                    var bitmap = ((ImageView)Target(words, 1)).Bitmap;
                    using (var data = bitmap.Sk.Encode(SKEncodedImageFormat.Png, 100))
                        File.WriteAllBytes(words[0], data.ToArray());
                    break;
                case "back":
                    // The screen is finished at once; on Android the back key first goes to the
                    // activity's OnBackPressed, which finishes it by default.
                    Finish(Screen);
                    break;
                case "show":
                    break;
                default:
                    throw new ArgumentException("Unknown command " + verb);
            }
        }

        void Tap(List<string> words)
        {
            var list = Find<View>(words[0]);
            if (words.Count == 1)
            {
                list.PerformClick();
                return;
            }
            var row = Row(list, words[1]);
            if (words.Count > 2)
                row.Find(AppResource.Id("Id", words[2])).PerformClick();
            else if (list is AbsSpinner spinner)
                spinner.SetSelection(int.Parse(words[1]));
            else
                row.PerformClick();
        }

        /// <summary>
        /// The view that a command names, as ID or as LIST ROW ID; tail words are left over.
        /// </summary>
        View Target(List<string> words, int tail)
        {
            var view = Find<View>(words[0]);
            var inRow = words.Count >= 3 + tail && Regex.IsMatch(words[1], @"^\d+(\.\d+)?$")
                        && (view is ListView || view is ExpandableListView || view is AutoCompleteTextView);
            if (inRow)
                view = Row(view, words[1]).Find(AppResource.Id("Id", words[2]));
            words.RemoveRange(0, inRow ? 3 : 1);
            if (view == null)
                throw new ArgumentException("No such view in that row");
            return view;
        }

        static View Row(View list, string row)
        {
            var numbers = row.Split('.').Select(int.Parse).ToArray();
            switch (list)
            {
                case ExpandableListView expandable:
                    var group = expandable.Groups[numbers[0]];
                    return numbers.Length == 1 ? group.Group : group.Children[numbers[1]];
                case AutoCompleteTextView autoComplete:
                    return autoComplete.DropDown.Rows[numbers[0]];
                default:
                    return ((ListView)list).List.Rows[numbers[0]];
            }
        }

        void Drain()
        {
            while (_uiQueue.TryDequeue(out var action))
                action();
        }

        HashSet<View> HiddenTabs()
        {
            return new HashSet<View>(Screen.Content.All().OfType<TabHost>().SelectMany(t => t.HiddenTabs));
        }

        static IEnumerable<View> Shown(View view, HashSet<View> hidden)
        {
            return hidden.Contains(view) ? Enumerable.Empty<View>() : new[] { view }.Concat(view.Children.SelectMany(c => Shown(c, hidden)));
        }

        /// <summary>
        /// Waits briefly for work still under way, then lays the screen out: every view shown (not
        /// in a tab that is not current, as those are gone from the layout) gets the screen's size,
        /// surfaces are created, and each spinner that has not reported a selection yet reports its
        /// current one.
        /// </summary>
        void Settle()
        {
            var until = DateTime.UtcNow.AddSeconds(3);
            while (Volatile.Read(ref _work) > 0 && DateTime.UtcNow < until)
            {
                Drain();
                Thread.Sleep(10);
            }
            _work = 0;
            Drain();
            for (var pass = 0; Screen != null && Screen.Content != null && pass < 1000; pass++)
            {
                var views = Shown(Screen.Content, HiddenTabs()).ToList();
                foreach (var view in views)
                {
                    // Every shown view gets the full screen size; Android measures each view from
                    // its layout parameters and its parent.
                    view.Width = ScreenWidth;
                    view.Height = ScreenHeight;
                }
                foreach (var videoView in views.OfType<VideoView>())
                    videoView.LaidOut();
                var spinner = views.OfType<AbsSpinner>().FirstOrDefault(s => !s.Reported && s.SelectedItemPosition >= 0);
                if (spinner == null)
                    break;
                spinner.RaiseItemSelected();
                Drain();
            }
        }

        static void Render(StringBuilder text, View view, int depth, string prefix, HashSet<View> hidden)
        {
            if (hidden.Contains(view))
                return;
            text.Append(' ', depth * 2).Append(prefix).Append(view.GetType().Name);
            var name = AppResource.Name("Id", view.Id);
            if (name != null)
                text.Append(' ').Append(name);
            if (view.State.Length > 0)
                text.Append(' ').Append(view.State);
            text.AppendLine();
            foreach (var (child, childPrefix) in Listed(view))
                Render(text, child, depth + 1, childPrefix, hidden);
        }

        static IEnumerable<(View, string)> Listed(View view)
        {
            switch (view)
            {
                case ExpandableListView expandable:
                    return expandable.Groups.SelectMany((g, i) => new[] { (g.Group, $"[{i}] ") }.Concat(g.Children.Select((c, j) => (c, $"[{i}.{j}] "))));
                case ListView list:
                    return list.Views.Select(v => (v, string.Empty)).Concat(list.List.Rows.Select((r, i) => (r, $"[{i}] ")));
                case AutoCompleteTextView autoComplete:
                    return autoComplete.DropDown.Rows.Select((r, i) => (r, $"[{i}] "));
                case ViewGroup group:
                    return group.Views.Select(v => (v, string.Empty));
                default:
                    return Enumerable.Empty<(View, string)>();
            }
        }
    }
}
