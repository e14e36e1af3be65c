// The device stand-in: the phone that runs the app. It plays Android's part and no more: it loads the app,
// creates its [Application] class and its [Activity(MainLauncher = true)] activity as Android reads them from
// the manifest, runs their lifecycle on the one UI thread it owns, and takes one command a line:
//   tap ID [N] | type ID TEXT | item ID N | swipe ID N | drag ID VALUE | back | wait MS | screen | js NAME ARGS... |
//   picture FILE|cancel | scroll ID N | open URI | quit
// ID is a resource id name (global_login_button). After each command, once the UI thread is idle, it prints the
// screen: the activity, its fragments and dialogs, and each shown view nested as laid out (of a pager, the page
// shown), then the intents handed to other apps (of a chooser, the intent inside: a mail's address, a number).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Device
{
    public class Phone
    {
        private readonly TextWriter _output;

        public Phone(TextWriter output)
        {
            _output = output;
        }

        /// <summary>
        /// What starts the app: with a link (--open URI), the view intent a link sends, which goes to the activity
        /// whose intent filter takes it; otherwise the launcher's intent. Either carries the extras (--extra NAME
        /// VALUE), as a push notification opening the app puts its own in the launcher's.
        /// </summary>
        public string LaunchLink { get; set; }
        public IDictionary<string, string> LaunchExtras { get; } = new Dictionary<string, string>();

        /// <summary>
        /// A link followed outside the app (in a browser, a mail): a view intent, browsable, in a new task.
        /// </summary>
        private static Intent ViewIntent(string link)
        {
            return new Intent(Intent.ActionView, Android.Net.Uri.Parse(link)).AddCategory(Intent.CategoryBrowsable).AddFlags(ActivityFlags.NewTask);
        }

        /// <summary>
        /// Creates the application and starts its launcher activity, prints the launcher's screen; returns once the
        /// UI thread is idle.
        /// </summary>
        public void Boot(string dataDirectory)
        {
            WebRequests.Listen();
            Context.DataDirectory = dataDirectory;
            Plugin.Settings.CrossSettings.FilePath = Path.Combine(dataDirectory, "settings.json");
            System.Reflection.Assembly.Load("Droid");
            var host = ActivityHost.Current;
            var applicationType = ActivityHost.FindApplication() ?? throw new InvalidOperationException("The app has no [Application] class");
            var launcherType = ActivityHost.FindLauncher() ?? throw new InvalidOperationException("The app has no launcher activity");
            new Handler(Looper.MainLooper).Post(() =>
            {
                var application = host.StartApplication(applicationType);
                var intent = LaunchLink != null ? ViewIntent(LaunchLink) : new Intent(application, launcherType).SetAction(Intent.ActionMain);
                foreach (var extra in LaunchExtras) intent.PutExtra(extra.Key, extra.Value);
                host.StartActivity(application, intent);
                // Printed once the launcher is up, before its first navigation (posted as it is created) runs.
                new Handler(Looper.MainLooper).Post(PrintScreen);
            });
            Settle();
        }

        /// <summary>
        /// Runs the UI thread until no web request of the app is on its way, no work waits for a background thread,
        /// and nothing has run on it for a while (the app's answers from the servers have arrived and been shown), or
        /// at most the given time.
        /// </summary>
        public void Settle(int maxMilliseconds = 15000, int quietMilliseconds = 800)
        {
            var end = DateTime.UtcNow.AddMilliseconds(maxMilliseconds);
            var lastWork = DateTime.UtcNow;
            while (DateTime.UtcNow < end)
            {
                if (Looper.MainLooper.Run(TimeSpan.FromMilliseconds(50)) > 0)
                {
                    lastWork = DateTime.UtcNow;
                    Draw();
                }
                else if (WebRequests.InFlight > 0 || System.Threading.ThreadPool.PendingWorkItemCount > 0) lastWork = DateTime.UtcNow;
                else if ((DateTime.UtcNow - lastWork).TotalMilliseconds >= quietMilliseconds) return;
            }
        }

        /// <summary>
        /// A frame: each view on screen draws itself, as the display does after the UI thread's work.
        /// </summary>
        private static void Draw()
        {
            var canvas = new Android.Graphics.Canvas();
            foreach (var view in Roots().SelectMany(Shown).ToList()) view.Draw(canvas);
        }

        /// <summary>
        /// Carries out one command line; returns false for quit.
        /// </summary>
        public bool Execute(string line)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            try
            {
                switch (parts[0])
                {
                    case "quit":
                        return false;
                    case "screen":
                        break;
                    case "wait":
                        // The views that the work made are drawn, as after the work that Settle runs.
                        if (Looper.MainLooper.Run(TimeSpan.FromMilliseconds(int.Parse(parts[1]))) > 0) Draw();
                        break;
                    case "back":
                        OnUi(() => ActivityHost.Current.Back());
                        break;
                    // The view is looked up here, on the UI thread between two runs of its loop: a view that isn't shown
                    // is the command's error, not the app's.
                    case "tap":
                        var tapped = Find(parts[1], parts.Length > 2 ? int.Parse(parts[2]) : 0);
                        OnUi(() => Tap(Touch(tapped)));
                        break;
                    case "type":
                        var field = (TextView)Find(parts[1]);
                        OnUi(() =>
                        {
                            Touch(field).RequestFocus();
                            field.Text = parts.Length > 2 ? parts[2] : string.Empty;
                        });
                        break;
                    case "item":
                        var list = Find(parts[1]);
                        OnUi(() => TapItem(Touch(list), int.Parse(parts[2])));
                        break;
                    case "open":
                        OnUi(() => Application.Context.StartActivity(ViewIntent(parts[1])));
                        break;
                    case "swipe":
                        var rows = (FortySevenDeg.SwipeListView.SwipeListView)Find(parts[1]);
                        OnUi(() => ((FortySevenDeg.SwipeListView.SwipeListView)Touch(rows)).OpenAnimate(int.Parse(parts[2])));
                        break;
                    case "picture":
                        AnswerPicture(line.Trim().Substring("picture".Length).Trim());
                        break;
                    case "scroll":
                        Scroll(Find(parts[1]), int.Parse(parts[2].Trim()));
                        break;
                    case "drag":
                        // drag ID VALUE: a finger moves the seek bar's thumb to that value and lets go.
                        var seekBar = (SeekBar)Find(parts[1]);
                        OnUi(() => ((SeekBar)Touch(seekBar)).Drag(int.Parse(parts[2])));
                        break;
                    case "js":
                        CallJavascript(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray());
                        break;
                    default:
                        _output.WriteLine("? unknown command: " + parts[0]);
                        return true;
                }
            }
            catch (Exception e)
            {
                _output.WriteLine("! " + e.Message);
            }
            Settle();
            PrintScreen();
            return true;
        }

        /// <summary>
        /// A finger on the screen reaches the top activity first (Activity.DispatchTouchEvent, which tells
        /// the activity of the user's interaction), then the view.
        /// </summary>
        private static View Touch(View view)
        {
            ActivityHost.Current.Top?.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0));
            return view;
        }

        private static void OnUi(Action action)
        {
            new Handler(Looper.MainLooper).Post(action);
        }

        /// <summary>
        /// A finger on the view: the touch goes to it (down, then up) and, unless a touch handler takes it, clicks it.
        /// </summary>
        private static void Tap(View view)
        {
            var down = view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0));
            var up = view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0));
            if (!down && !up) view.PerformClick();
        }

        private static void TapItem(View list, int position)
        {
            // A scroll view holds its items in its one child (the tabs of a tab strip).
            if (list is HorizontalScrollView || list is ScrollView)
                list = ((ViewGroup)list).GetChildAt(0);
            var adapterView = list as AdapterView;
            if (list is Spinner spinner)
            {
                spinner.SetSelection(position);
            }
            else if (adapterView != null)
            {
                adapterView.PerformItemClick(adapterView.GetChildAt(position), position, position);
            }
            else
            {
                var item = ((ViewGroup)list).GetChildAt(position) ?? throw new ArgumentException("No item " + position);
                item.PerformClick();
            }
        }

        private void CallJavascript(string[] words)
        {
            var method = words[0];
            var args = words.Skip(1).ToArray();
            var webView = Roots().SelectMany(Shown).OfType<WebView>().LastOrDefault() ?? throw new InvalidOperationException("No web view is shown");
            var name = webView.JavascriptInterfaces.Keys.FirstOrDefault(n => HasMethod(webView.JavascriptInterfaces[n], method, args.Length))
                       ?? throw new ArgumentException("The web view's JavaScript interfaces have no method " + method);
            var result = webView.CallJavascriptInterface(name, method, args);
            Settle();
            if (result.IsCompleted && result.Result != null) _output.WriteLine("= " + result.Result);
        }

        /// <summary>
        /// The camera or gallery that the app opened gives back the picture in that file, or nothing (cancel).
        /// </summary>
        private static void AnswerPicture(string file)
        {
            var chooser = Cirrious.CrossCore.Mvx.Resolve<MvvmCross.Plugins.PictureChooser.IMvxPictureChooserTask>() as MvvmCross.Plugins.PictureChooser.Droid.MvxPictureChooserTask;
            if (chooser == null || !chooser.IsWaiting) throw new InvalidOperationException("No camera or gallery is open");
            var picture = file == "cancel" ? null : new MemoryStream(File.ReadAllBytes(file));
            OnUi(() => chooser.Deliver(picture));
        }

        /// <summary>
        /// A finger drags the list until its item N is on screen.
        /// </summary>
        private static void Scroll(View view, int position)
        {
            var list = view as Android.Support.V7.Widget.RecyclerView ?? throw new ArgumentException("Not a scrolling list");
            OnUi(() =>
            {
                Touch(list);
                list.ScrollToPosition(position);
            });
        }

        private static bool HasMethod(object target, string method, int arguments)
        {
            return target.GetType().GetMethods().Any(m => m.GetCustomAttributes(typeof(JavascriptInterfaceAttribute), true).Any()
                && ((m.GetCustomAttributes(typeof(Java.Interop.ExportAttribute), true).FirstOrDefault() as Java.Interop.ExportAttribute)?.Name ?? m.Name) == method
                && m.GetParameters().Length == arguments);
        }

        /// <summary>
        /// What is shown, topmost first: pop-ups, dialogs, then the activity's window.
        /// </summary>
        private static IEnumerable<View> Roots()
        {
            foreach (var popup in PopupWindow.Showing.Reverse()) if (popup.ContentView != null) yield return popup.ContentView;
            foreach (var dialog in Dialog.Showing.Reverse()) yield return dialog.Window.DecorView;
            var top = ActivityHost.Current.Top;
            if (top != null) yield return top.Window.DecorView;
        }

        private static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            foreach (var child in OnScreen(view))
                foreach (var shown in Shown(child)) yield return shown;
        }

        /// <summary>
        /// The children on screen: of a pager, only its current page; of fragments stacked in one container,
        /// only the last one added (it covers the others).
        /// </summary>
        private static IEnumerable<View> OnScreen(View view)
        {
            if (view is Android.Support.V4.View.ViewPager pager)
            {
                if (pager.CurrentPageView != null) yield return pager.CurrentPageView;
                yield break;
            }
            if (view is ViewGroup group)
            {
                var fragmentViews = new HashSet<View>(ActivityHost.Current.Top?.FragmentManager?.Fragments.Select(f => f.View).Where(v => v != null) ?? Enumerable.Empty<View>());
                var children = Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).ToList();
                var topFragment = children.LastOrDefault(c => c.Visibility == ViewStates.Visible && fragmentViews.Contains(c));
                foreach (var child in children)
                    if (child == topFragment || !fragmentViews.Contains(child)) yield return child;
            }
        }

        /// <summary>
        /// The shown view with that id name; with an index, the index-th of them (from 0) in screen order.
        /// </summary>
        private static View Find(string idName, int index = 0)
        {
            var id = Application.Context.Resources.GetIdentifier(idName, "id", null);
            if (id == 0) throw new ArgumentException("No id named " + idName);
            return Roots().SelectMany(root => Shown(root).Where(v => v.Id == id)).ElementAtOrDefault(index)
                   ?? throw new ArgumentException(idName + (index > 0 ? " " + index : "") + " is not shown");
        }

        public void PrintScreen()
        {
            var top = ActivityHost.Current.Top;
            var sb = new StringBuilder();
            sb.AppendLine("== " + (top == null ? "(no activity)" : top.GetType().Name));
            var shown = top == null ? new HashSet<View>() : new HashSet<View>(Shown(top.Window.DecorView));
            var fragments = top?.FragmentManager?.Fragments.Where(f => f.IsVisible && shown.Contains(f.View)).Select(f => f.GetType().Name).ToList();
            if (fragments != null && fragments.Count > 0) sb.AppendLine("fragments: " + string.Join(", ", fragments));
            foreach (var dialog in Dialog.Showing) sb.AppendLine("dialog:").Append(Describe(dialog.Window.DecorView, 1));
            foreach (var popup in PopupWindow.Showing) if (popup.ContentView != null) sb.AppendLine("popup:").Append(Describe(popup.ContentView, 1));
            if (top != null) sb.Append(Describe(top.Window.DecorView, 0));
            foreach (var intent in ActivityHost.Current.ExternalIntents) sb.AppendLine("intent: " + Describe(intent));
            _output.Write(sb.ToString());
            _output.Flush();
        }

        /// <summary>
        /// An intent handed to another app: its action and data; of a chooser, also the intent offered in it, with its
        /// data or the mail's address, as the user reads it before choosing.
        /// </summary>
        private static string Describe(Intent intent)
        {
            var line = intent.Action + " " + intent.Data;
            if (intent.Action != Intent.ActionChooser || !(intent.GetParcelableExtra(Intent.ExtraIntent) is Intent inner)) return line;
            var to = inner.GetStringArrayExtra(Intent.ExtraEmail);
            return line.TrimEnd() + " " + inner.Action + " " + (inner.Data?.ToString() ?? (to == null ? "" : "mailto:" + string.Join(",", to)));
        }

        private static string Describe(View view, int depth)
        {
            if (view.Visibility != ViewStates.Visible) return string.Empty;
            var sb = new StringBuilder();
            var line = Line(view);
            // Plain containers with no id are not printed; their children are.
            var printed = line != null;
            if (printed) sb.Append(new string(' ', depth * 2)).AppendLine(line);
            // A web view's page: its text, under it.
            if (view is WebView web && !string.IsNullOrEmpty(web.PageText))
                sb.Append(new string(' ', depth * 2 + 2)).AppendLine("page \"" + web.PageText + "\"");
            foreach (var child in OnScreen(view))
                sb.Append(Describe(child, printed ? depth + 1 : depth));
            return sb.ToString();
        }

        private static string Line(View view)
        {
            string name = null;
            if (view.Id > 0)
            {
                try { name = Application.Context.Resources.GetResourceEntryName(view.Id); }
                catch (Exception) { name = null; }
            }
            var state = new List<string>();
            if (view is WebView web)
            {
                state.Add("url=" + web.Url);
                // A page given as data (LoadData) shows its text.
                if (!string.IsNullOrEmpty(web.Data)) state.Add("\"" + System.Text.RegularExpressions.Regex.Replace(web.Data, "<[^>]*>", "").Trim() + "\"");
            }
            else if (view is TextView text && !string.IsNullOrEmpty(text.DisplayedText)) state.Add("\"" + text.DisplayedText.Replace("\n", " ") + "\"");
            if (view is CompoundButton check) state.Add(check.Checked ? "[x]" : "[ ]");
            if (view is ImageView image && (image.ImageResourceId != 0 || image.Drawable?.ResourceName != null))
                state.Add("image=" + (image.ImageResourceId != 0 ? Application.Context.Resources.GetResourceEntryName(image.ImageResourceId) : image.Drawable.ResourceName));
            if (!view.Enabled) state.Add("disabled");
            if (view.Selected) state.Add("selected");
            if (name == null && state.Count == 0 && (view is ViewGroup || view is ImageView)) return null;
            var type = view.GetType().Name;
            return (name == null ? type : name + " " + type) + (state.Count > 0 ? " " + string.Join(" ", state) : string.Empty);
        }
    }
}
