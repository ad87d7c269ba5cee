// The start of the app on plain .NET: does Android's part and no more. It writes the staging config.json that
// points the app at the backend stand-in, creates CydeRoApplication on the Android stand-in and calls OnCreate,
// launches SplashScreenView (whose MvvmCross base starts the app), then puts on the terminal what the app shows
// (the shown view model: title, texts, lists, commands; any open alert) and takes typed input. Every service comes
// from the app itself (Setup, App, the plugin loaders); nothing is registered here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.OS;
using CydeRo.Core;
using CydeRo.UI.Droid;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Host
{
    internal static class Program
    {
        private const string Help = "Commands: set [<item number>.]<Property> <value> | run <Command> [item number | number | text]"
            + " | run <item number> (tap it) | choose <option number> | alert <positive|negative|neutral|button text|cancel> | back"
            + " | tab <1-4|name> | open <link> | leave | return | show [item number] | quit";

        private const BindingFlags AnyCase = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

        // BBRootViewModel's tabs, in the order of its tab indices.
        private static readonly Type[] TabTypes =
            { typeof(TodayViewModel), typeof(RecipeSearchViewModel), typeof(CookbookViewModel), typeof(ProfileViewModel) };

        private static readonly MethodInfo SelectedTabGetter = typeof(BBRootViewModel).GetProperty("SelectedTab").GetGetMethod(true);
        private static readonly List<IMvxViewModel> Appeared = new List<IMvxViewModel>();
        private static MvxAndroidViewPresenter _presenter;
        private static List<object> _items = new List<object>(); // the numbered list items, as last printed
        private static bool _busy; // the last render saw the screen still loading
        private static bool _away; // the app was left with the home key
        private static int _sentShown; // how many of the intents sent to other apps are printed
        private static (ProfileViewItem Row, IList<string> Options) _popUp; // an open pop-up menu

        private static int Main(string[] args)
        {
            var backend = "http://127.0.0.1:5080";
            var fresh = false;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--backend" && i + 1 < args.Length)
                    backend = args[++i];
                else if (args[i] == "--fresh")
                    fresh = true;
                else
                {
                    Console.Error.WriteLine("Usage: Host [--backend URL] [--fresh]");
                    return 2;
                }
            }

            // The phone's folders: external storage (with the staging config) and the app's data, kept between runs.
            var home = Path.Combine(Path.GetTempPath(), "cydero-host");
            if (fresh && Directory.Exists(home))
                Directory.Delete(home, true);
            var storage = Directory.CreateDirectory(Path.Combine(home, "external-storage")).FullName;
            System.Environment.SetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE", storage);
            System.Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", Path.Combine(home, "data"));
            File.WriteAllText(Path.Combine(storage, "config.json"),
                JsonSerializer.Serialize(new { soaUrl = backend, webUrl = backend, channelCode = "samplekitchen-app" }));
            Console.WriteLine($"Backend {backend}; phone folders under {home}{(fresh ? " (fresh)" : "")}");

            OnMain(() => ActivityHost.StartApplication(typeof(CydeRoApplication)));
            // A view appears once the looper is done with what showed it.
            _presenter = (MvxAndroidViewPresenter)Mvx.Resolve<IMvxAndroidViewPresenter>();
            _presenter.Changed += (sender, e) => new Handler(Looper.MainLooper).Post(() => Guard(() => UpdateAppearance()));
            // The root view's part: a tab switch a link or a screen asks for selects the tab.
            _presenter.AddPresentationHintHandler<SwitchTabPresentationHint>(hint => SelectTab(hint.TargetTabIndex));
            OnMain(() => ActivityHost.Launch(typeof(SplashScreenView)));
            Refresh(30000);
            Console.WriteLine(Help);

            while (true)
            {
                Console.Write("> ");
                var line = Console.ReadLine();
                if (line == null)
                    break;
                if (Console.IsInputRedirected)
                    Console.WriteLine(line);
                var (verb, rest) = Split(line);
                if (!new[] { "choose", "show" }.Contains(verb.ToLowerInvariant()))
                    _popUp = default; // a pop-up menu closes at any other touch
                switch (verb.ToLowerInvariant())
                {
                    case "": continue;
                    case "quit": System.Environment.Exit(0); break;
                    case "show":
                        if (rest != "")
                        {
                            ShowItem(rest);
                            continue;
                        }
                        break;
                    case "set": Set(rest); break;
                    case "run": Run(rest); break;
                    case "choose": Choose(rest); break;
                    case "open": Open(rest); break;
                    case "leave": LeaveOrReturn(true); break;
                    case "return": LeaveOrReturn(false); break;
                    case "alert": Alert(rest); break;
                    case "back": Back(); break;
                    case "tab": Tab(rest); break;
                    default: Console.WriteLine(Help); continue;
                }
                Refresh(2500);
            }
            System.Environment.Exit(0);
            return 0;
        }

        // Android runs the app's UI work on the main thread: so does the host, through the main looper, and waits.
        private static void OnMain(Action action)
        {
            var done = new ManualResetEventSlim();
            new Handler(Looper.MainLooper).Post(() =>
            {
                Guard(action);
                done.Set();
            });
            if (!done.Wait(30000))
                Console.WriteLine("! the main looper is still busy");
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine($"! {e.GetBaseException().GetType().Name}: {e.GetBaseException().Message}");
            }
        }

        private static T Try<T>(Func<T> get, T fallback = default)
        {
            try
            {
                return get();
            }
            catch
            {
                return fallback;
            }
        }

        // What a phone shows: the root with its selected tab, or what was shown after them on top. A hosting view
        // model (LoginHosting-, NewspaperRecipesHosting-) is a frame whose content is the view model it showed from its
        // Start, next to it in the stack. The frames (the root, a host) stay shown around the screen.
        private static (IMvxViewModel Screen, BBRootViewModel Root, IMvxViewModel[] Tabs, List<IMvxViewModel> Frames) Screen()
        {
            var shown = _presenter.ShownViewModels;
            var root = shown.OfType<BBRootViewModel>().LastOrDefault();
            var afterRoot = shown.SkipWhile(vm => vm != root).Skip(1).ToList();
            var tabs = TabTypes.Select(t => root == null ? null : afterRoot.FirstOrDefault(vm => vm.GetType() == t)).ToArray();
            var top = root == null ? shown.ToList() : afterRoot.Where(vm => !tabs.Contains(vm)).ToList();
            var screen = top.LastOrDefault();
            if (IsHost(screen) && top.Count > 1 && !IsHost(top[top.Count - 2]))
                screen = top[top.Count - 2];
            screen = screen ?? tabs.ElementAtOrDefault(root == null ? 0 : SelectedTab(root)) ?? root;
            var index = top.IndexOf(screen);
            var frames = new[] { root, top.ElementAtOrDefault(index - 1), top.ElementAtOrDefault(index + 1) }
                .Where(vm => vm != null && vm != screen && (vm == root || IsHost(vm))).ToList();
            return (screen, root, tabs, frames);
        }

        private static bool IsHost(IMvxViewModel viewModel) => viewModel?.GetType().Name.EndsWith("HostingViewModel") == true;

        private static int SelectedTab(BBRootViewModel root) => (int)SelectedTabGetter.Invoke(root, null);

        private static IEnumerable<IMvxViewModel> AboveTabs(BBRootViewModel root, IMvxViewModel[] tabs)
            => _presenter.ShownViewModels.SkipWhile(vm => vm != root).Skip(1).Where(vm => !tabs.Contains(vm));

        // Runs on the main looper: the view models that became or stopped being shown are told, as their views would.
        private static bool UpdateAppearance()
        {
            var (screen, _, _, frames) = Screen();
            var visible = _away ? new List<IMvxViewModel>() : frames.Append(screen).Where(vm => vm != null).ToList();
            var gone = Appeared.Except(visible).ToList();
            var come = visible.Except(Appeared).ToList();
            Appeared.RemoveAll(gone.Contains);
            Appeared.AddRange(come);
            foreach (var viewModel in gone)
                Guard(() =>
                {
                    (viewModel as BBViewModel)?.OnUserInterfaceNotReady();
                    (viewModel as NMViewModel)?.OnViewModelWillDisappear();
                });
            foreach (var viewModel in come)
                Guard(() =>
                {
                    (viewModel as NMViewModel)?.OnViewModelWillAppear();
                    (viewModel as BBViewModel)?.OnUserInterfaceReady();
                });
            return gone.Count + come.Count > 0;
        }

        // Waits until the screen settles (and what the presenter changed has appeared), then prints it.
        private static void Refresh(int maxMilliseconds)
        {
            var text = Settle(maxMilliseconds);
            for (var i = 0; i < 3; i++)
            {
                var changed = false;
                OnMain(() => changed = UpdateAppearance());
                if (!changed)
                    break;
                text = Settle(maxMilliseconds);
            }
            Console.Write(text);
            // What the app handed to other apps since the last screen (a browser, a mail or share target).
            foreach (var intent in ActivityHost.SentOut.Skip(_sentShown))
            {
                var target = intent.Action == Intent.ActionChooser ? intent.Extras.GetParcelable(Intent.ExtraIntent) as Intent ?? intent : intent;
                var title = target != intent ? intent.GetStringExtra(Intent.ExtraTitle) : null;
                Console.WriteLine($">> To another app{(target != intent ? " through a chooser" : "")}{(string.IsNullOrEmpty(title) ? "" : $" \"{title}\"")}: "
                    + target.Action + (target.Data == null ? "" : $" {target.Data}") + (target.Type == null ? "" : $" type {target.Type}")
                    + (target.GetStringExtra(Intent.ExtraSubject) is string subject ? $" subject \"{Clip(subject, int.MaxValue)}\"" : "")
                    + (target.GetStringExtra(Intent.ExtraText) is string body ? $" text \"{Clip(body, int.MaxValue)}\"" : ""));
                _sentShown++;
            }
        }

        private static string Settle(int maxMilliseconds)
        {
            var clock = Stopwatch.StartNew();
            var text = Render();
            var stableSince = 0L;
            while (clock.ElapsedMilliseconds < maxMilliseconds)
            {
                Thread.Sleep(100);
                var now = Render();
                if (now != text)
                    (text, stableSince) = (now, clock.ElapsedMilliseconds);
                else if (!_busy && clock.ElapsedMilliseconds - stableSince >= 500)
                    break;
            }
            return text;
        }

        private static string Render()
        {
            var o = new StringBuilder("\n");
            var items = new List<object>();
            var (screen, root, tabs, frames) = Screen();
            _busy = screen == null || (root != null && tabs.Contains(null));
            if (root != null)
            {
                var selected = SelectedTab(root);
                o.AppendLine("Tabs: " + string.Join("  ", TabTypes.Select((t, i) =>
                    (i == selected ? "*" : "") + (i + 1) + " " + t.Name.Replace("ViewModel", "") + (tabs[i] == null ? " (not shown)" : ""))));
                var above = AboveTabs(root, tabs).Select(vm => vm.GetType().Name).ToList();
                if (above.Count > 0)
                    o.AppendLine("Shown on top: " + string.Join(" > ", above));
            }
            if (_away)
                o.AppendLine("(the app is in the background: type return)");
            else if (screen == null)
                o.AppendLine("(nothing shown yet)");
            else
            {
                var title = Try(() => screen.GetType().GetProperty("Title")?.GetValue(screen) as string);
                o.AppendLine($"== {screen.GetType().Name}{(string.IsNullOrEmpty(title) ? "" : ": " + title)}");
                Describe(screen, o, items, false);
                foreach (var frame in frames.Where(f => f != root || tabs.Contains(screen)))
                {
                    o.AppendLine($"-- around it {frame.GetType().Name} (set/run reach it too):");
                    Describe(frame, o, items, true);
                }
            }
            foreach (var dialog in Dialog.Open)
            {
                o.AppendLine($"!! Alert: {dialog.Title}");
                if (!string.IsNullOrEmpty(dialog.Message))
                    o.AppendLine("   " + dialog.Message.Replace("\n", "\n   "));
                o.AppendLine("   Buttons: " + string.Join(", ", dialog.Buttons.Select(b => $"{b.Key.ToString().ToLowerInvariant()} \"{b.Value}\""))
                    + (dialog.Cancelable ? " (or cancel)" : ""));
            }
            if (_popUp.Row != null)
                o.AppendLine($"!! Pop-up menu of \"{_popUp.Row.Title}\" (choose <option number>): "
                    + string.Join("  ", _popUp.Options.Select((option, i) => $"[{i + 1}] {option}")));
            _items = items;
            return o.ToString();
        }

        // A view model's texts, flags and numbers, its lists (items numbered) and its commands; compact: one line each.
        private static void Describe(object viewModel, StringBuilder o, List<object> items, bool compact)
        {
            var values = new List<string>();
            var commands = new List<string>();
            foreach (var property in Properties(viewModel).Where(p => p.Name != "Title"))
            {
                var value = Get(property, viewModel);
                if (value is ICommand command)
                    commands.Add(property.Name + (Try(() => command.CanExecute(null)) ? "" : " (cannot run)"));
                else if (IsScalar(value))
                    values.Add($"{property.Name}: {(value is string s ? "\"" + Clip(s) + "\"" : Text(value))}");
                else if (value is IEnumerable list && !compact)
                {
                    var elements = Snapshot(list);
                    var type = elements.FirstOrDefault()?.GetType();
                    if (type != null && type != typeof(string) && !type.Name.Contains("ViewItem"))
                        values.Add($"{property.Name}: {elements.Count} {type.Name}"); // data such as images
                    else
                    {
                        o.AppendLine($"  {property.Name}:{(elements.Count == 0 ? " (empty)" : "")}");
                        elements.ForEach(e => Node(e, o, items, 0));
                    }
                }
            }
            if (compact)
                o.AppendLine("  " + string.Join("; ", values));
            else
                values.ForEach(v => o.AppendLine("  " + v));
            if (commands.Count > 0)
                o.AppendLine("  Commands: " + string.Join(", ", commands));
        }

        // A list element: a section (Header, Items) or a container (Items, nested view items) is opened, the rest are rows.
        private static void Node(object item, StringBuilder o, List<object> items, int depth)
        {
            if (item == null || depth > 6)
                return;
            var properties = IsScalar(item) ? new List<PropertyInfo>() : Properties(item).ToList();
            var header = properties.FirstOrDefault(p => p.Name == "Header");
            var lists = properties.Where(p => p.Name == "Items" && typeof(IEnumerable).IsAssignableFrom(p.PropertyType)).ToList();
            // A row's reference to its section (ParentViewItem) is not opened.
            var nested = properties.Where(p => p != header && p.PropertyType.Name.EndsWith("ViewItem") && !p.Name.StartsWith("Parent")).ToList();
            if (header == null && lists.Count == 0 && nested.Count == 0)
            {
                Row(item, "", o, items);
                return;
            }
            if (header != null && Get(header, item) is object headerItem)
                Row(headerItem, "-- ", o, items);
            foreach (var list in lists)
                if (Get(list, item) is IEnumerable elements)
                    Snapshot(elements).ForEach(e => Node(e, o, items, depth + 1));
            foreach (var property in nested)
                Node(Get(property, item), o, items, depth + 1);
        }

        private static void Row(object item, string mark, StringBuilder o, List<object> items)
        {
            var scalar = IsScalar(item);
            var text = scalar ? Text(item) : Caption(item);
            var commands = scalar ? new List<string>() : Properties(item).Where(p => Get(p, item) is ICommand).Select(p => p.Name).ToList();
            if (string.IsNullOrWhiteSpace(text) && commands.Count == 0)
                return; // a spacer, a divider, an empty header
            _busy |= !scalar && Try(() => item.GetType().GetProperty("IsInterim")?.GetValue(item) is true); // a placeholder
            items.Add(item);
            o.Append($"    [{items.Count}] {mark}{text}");
            if (!scalar)
                o.Append($"  ({item.GetType().Name.Split('`')[0]}{(commands.Count > 0 ? ": " + string.Join(", ", commands) : "")})");
            o.AppendLine();
        }

        // The title-ish texts of a list item.
        private static string Caption(object item)
        {
            var names = new[] { "Title", "DisplayName", "Name", "HeaderTitle", "Text", "SubTitle", "ButtonTitle", "Description" };
            var strings = Properties(item).Where(p => p.PropertyType == typeof(string))
                .Select(p => (p.Name, Value: Get(p, item) as string)).Where(p => !string.IsNullOrWhiteSpace(p.Value)).ToList();
            var texts = names.SelectMany(n => strings.Where(s => s.Name == n)).Select(s => s.Value).Take(2).ToList();
            return Clip(string.Join(" | ", texts.Count > 0 ? texts : strings.Select(s => s.Value).Take(2)));
        }

        private static IEnumerable<PropertyInfo> Properties(object target) => target.GetType()
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0 && p.GetMethod?.IsPublic == true
                && !(p.DeclaringType?.Namespace ?? "").StartsWith("MvvmCross"));

        private static object Get(PropertyInfo property, object target) => Try(() => property.GetValue(target));

        private static List<object> Snapshot(IEnumerable list)
        {
            var elements = Try(() => list.Cast<object>().ToList());
            _busy |= elements == null; // changed while read
            return elements ?? new List<object>();
        }

        private static bool IsScalar(object value) => value is string || value is bool || value is Enum || value is Type
            || value is DateTime || value is decimal || (value != null && value.GetType().IsPrimitive);

        private static string Text(object value) => value is Type type ? type.Name : Convert.ToString(value, CultureInfo.InvariantCulture);

        private static string Clip(string text, int length = 110)
        {
            text = text.Replace("\r", "").Replace("\n", " / ");
            return text.Length > length ? text.Substring(0, length - 3) + "..." : text;
        }

        private static (string Head, string Tail) Split(string text)
        {
            var parts = text.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            return (parts.ElementAtOrDefault(0) ?? "", parts.ElementAtOrDefault(1)?.Trim() ?? "");
        }

        private static object Item(int number)
        {
            if (number >= 1 && number <= _items.Count)
                return _items[number - 1];
            Console.WriteLine($"No item {number} on the screen (type show)");
            return null;
        }

        // What set and run reach: the screen, then its frames, nearest first.
        private static IEnumerable<object> Targets()
        {
            var (screen, _, _, frames) = Screen();
            return new object[] { screen }.Concat(Enumerable.Reverse(frames)).Where(t => t != null);
        }

        private static void Set(string text)
        {
            var (name, value) = Split(text);
            var targets = Targets();
            var dot = name.IndexOf('.');
            if (dot > 0 && int.TryParse(name.Substring(0, dot), out var number)) // a field of a list item, e.g. a text field row
            {
                if (Item(number) is not object item)
                    return;
                (targets, name) = (new[] { item }, name.Substring(dot + 1));
            }
            var (target, property) = targets.Select(t => (t, t.GetType().GetProperty(name, AnyCase)))
                .FirstOrDefault(p => p.Item2?.SetMethod?.IsPublic == true);
            if (target == null)
            {
                Console.WriteLine($"No settable property {name} here");
                return;
            }
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            var converted = Try(() => type == typeof(string) ? value
                : type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            if (converted == null && value != "")
                Console.WriteLine($"Cannot make a {type.Name} of \"{value}\"");
            else
                OnMain(() => property.SetValue(target, converted));
        }

        private static void Run(string text)
        {
            var (name, argument) = Split(text);
            ICommand command;
            object parameter;
            if (int.TryParse(name, out var tapped)) // tapping a row: its click or select command, else the screen's ItemClickCommand
            {
                if ((parameter = Item(tapped)) == null)
                    return;
                if (parameter is ProfileViewItem { AndroidNavigation: NavigationType.PopUp } row && Targets().First() is ProfileViewModel profile)
                {
                    // ProfileView's pop-up menu: the languages, or the recipe types; a choice runs the row's command.
                    _popUp = (row, row.Title == NMResources.GetString("ProfileLanguageItemTitle") ? profile.LanguageNames : profile.RecipeTypeSelectionOptions);
                    return;
                }
                command = Properties(parameter).Where(p => p.Name.Contains("Click") || p.Name.Contains("Select"))
                    .Select(p => Get(p, parameter)).OfType<ICommand>().FirstOrDefault() ?? Command(Targets(), "ItemClickCommand");
            }
            else
            {
                // A command that takes a number (a rating, a page, an option index) gets it, as the view's control passes it.
                command = Command(Targets(), name);
                var takesNumber = command != null && (ArgumentType(command) == typeof(int) || name.EndsWith("IndexCommand", StringComparison.OrdinalIgnoreCase));
                object item = null;
                var isNumber = int.TryParse(argument, out var number);
                if (isNumber && !takesNumber && (item = Item(number)) == null)
                    return;
                command ??= item == null ? null : Command(new[] { item }, name);
                parameter = takesNumber && isNumber ? number : item ?? (argument == "" ? null : argument);
            }
            if (command == null)
            {
                Console.WriteLine($"No command {name} here");
                return;
            }
            // A command that takes an argument of another type than the row gets none.
            if (ArgumentType(command) is Type argumentType && parameter != null && !(parameter is string) && !argumentType.IsInstanceOfType(parameter))
                parameter = null;
            OnMain(() =>
            {
                if (command.CanExecute(parameter))
                    command.Execute(parameter);
                else
                    Console.WriteLine("(the command cannot run now)");
            });
        }

        // The type a generic command takes, or null.
        private static Type ArgumentType(ICommand command)
        {
            var generic = command.GetType();
            while (generic != null && !generic.IsGenericType)
                generic = generic.BaseType;
            return generic?.GetGenericArguments()[0];
        }

        // A choice in the open pop-up menu, as ProfileView's menu hands it to the row's command.
        private static void Choose(string text)
        {
            var (row, options) = _popUp;
            if (row == null || !int.TryParse(text, out var number) || number < 1 || number > options.Count)
            {
                Console.WriteLine(row == null ? "No pop-up menu is open (tap its row)" : $"Choose 1 to {options.Count}");
                return;
            }
            _popUp = default;
            OnMain(() => row.ItemSelectedCommand.Execute(new PopUpItemClickCommandArgs(row, number - 1)));
        }

        // One list item's values and commands.
        private static void ShowItem(string text)
        {
            if (!int.TryParse(text, out var number) || Item(number) is not object item)
                return;
            var o = new StringBuilder($"[{number}] {(IsScalar(item) ? Text(item) : Caption(item))}\n");
            if (!IsScalar(item))
                Describe(item, o, new List<object>(), false);
            Console.Write(o);
        }

        // A link opened in another app: Android hands it to the app's activity whose intent filter takes it.
        private static void Open(string link)
        {
            _away = false;
            OnMain(() =>
            {
                if (ActivityHost.Deliver(new Intent(Intent.ActionView, Android.Net.Uri.Parse(link))) == null)
                    Console.WriteLine("No activity of the app takes this link: Android would open it in another app");
            });
        }

        // The home key, or the app's icon while it is in the background: the activity is stopped or started
        // again; the screen's refresh then makes the shown view models disappear or appear, as their views do.
        private static void LeaveOrReturn(bool leave)
        {
            if (_away == leave)
            {
                Console.WriteLine(leave ? "The app is already in the background" : "The app is in the foreground");
                return;
            }
            _away = leave;
            if (leave)
                ActivityHost.Leave();
            else
                ActivityHost.Return();
        }

        private static ICommand Command(IEnumerable<object> targets, string name) => targets
            .Select(t => t.GetType().GetProperty(name, AnyCase) is PropertyInfo p ? Get(p, t) as ICommand : null)
            .FirstOrDefault(c => c != null);

        private static void Alert(string answer)
        {
            var dialog = Dialog.Shown;
            var button = dialog?.Buttons.Where(b => string.Equals(b.Key.ToString(), answer, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(b.Value, answer, StringComparison.OrdinalIgnoreCase))
                .Select(b => (DialogButtonType?)b.Key).FirstOrDefault();
            if (dialog == null)
                Console.WriteLine("No alert is open");
            else if (button != null)
                OnMain(() => dialog.Click(button.Value));
            else if (string.Equals(answer, "cancel", StringComparison.OrdinalIgnoreCase) && dialog.Cancelable)
                OnMain(dialog.Cancel);
            else
                Console.WriteLine($"The alert has no button \"{answer}\"");
        }

        // The back key: cancels an open alert, else closes the shown view model; on the tabs it would leave the app.
        private static void Back()
        {
            var (screen, root, tabs, frames) = Screen();
            if (Dialog.Shown != null)
                Alert("cancel");
            else if (screen == null || screen == root || tabs.Contains(screen))
                Console.WriteLine("(on the tabs, back would leave the app: type quit)");
            else // a host's content goes with its host, as the host's activity finishes
                OnMain(() =>
                {
                    foreach (var viewModel in frames.Where(IsHost).Prepend(screen))
                        _presenter.ChangePresentation(new MvxClosePresentationHint(viewModel));
                });
        }

        private static void Tab(string which)
        {
            var index = int.TryParse(which, out var number) ? number - 1
                : which == "" ? -1 : Array.FindIndex(TabTypes, t => t.Name.Contains(which, StringComparison.OrdinalIgnoreCase));
            var done = false;
            if (index >= 0 && index < TabTypes.Length)
                OnMain(() => done = SelectTab(index));
            if (!done)
                Console.WriteLine("Tabs: 1 today, 2 search, 3 cookbook, 4 profile");
        }

        // Choosing a tab: what was shown on top of the tabs is closed, as the root view does, and the tab is selected.
        private static bool SelectTab(int index)
        {
            var (_, root, tabs, _) = Screen();
            if (root == null)
                return false;
            foreach (var viewModel in AboveTabs(root, tabs).Reverse().ToList())
                _presenter.ChangePresentation(new MvxClosePresentationHint(viewModel));
            root.SelectedTab = index;
            return true;
        }
    }
}
