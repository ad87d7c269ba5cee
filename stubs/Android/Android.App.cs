// Stand-in for Mono.Android (not served here): Android.App. What the app's start runs through works:
// an application object that a host creates, activities taken through their lifecycle by the
// activity host (the stand-in's way for a host to do what Android does), and dialogs that, once
// shown, are listed for the host to read and answer. The rest is plain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register ("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks> ();

        public Application () { Context = this; }
        protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Context = this; }

        /// <summary>The process's application object: the one last created.</summary>
        public static Context Context { get; private set; }

        public override Context ApplicationContext => this;

        public virtual void OnCreate () { }

        public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
        {
            lock (lifecycleCallbacks)
                lifecycleCallbacks.Add (callback);
        }

        public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
        {
            lock (lifecycleCallbacks)
                lifecycleCallbacks.Remove (callback);
        }

        internal static void Dispatch (Action<IActivityLifecycleCallbacks> call)
        {
            if (!(Context is Application app))
                return;
            IActivityLifecycleCallbacks [] callbacks;
            lock (app.lifecycleCallbacks)
                callbacks = app.lifecycleCallbacks.ToArray ();
            foreach (var callback in callbacks)
                call (callback);
        }

        [Register ("android/app/Application$ActivityLifecycleCallbacks", "", "Android.App.Application/IActivityLifecycleCallbacksInvoker")]
        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated (Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed (Activity activity);
            void OnActivityPaused (Activity activity);
            void OnActivityResumed (Activity activity);
            void OnActivitySaveInstanceState (Activity activity, Bundle outState);
            void OnActivityStarted (Activity activity);
            void OnActivityStopped (Activity activity);
        }
    }

    /// <summary>An activity. Its lifecycle methods are called by the activity host, in Android's order;
    /// the base methods report to the application's lifecycle callbacks, as Android's do. Its views are
    /// the window's: no layout is read here (see View.FindViewById).</summary>
    [Register ("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextThemeWrapper
    {
        internal const int Initialized = 0, Created = 1, Started = 2, Resumed = 3;
        internal int State;
        bool stopped, postCreated;

        public Activity () { Window = new Window (this); }
        protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Window = new Window (this); }

        public virtual Intent Intent { get; set; }
        public Application Application => Application.Context as Application;
        public override Context ApplicationContext => Application.Context ?? this;
        public Window Window { get; }
        public IWindowManager WindowManager => Window.WindowManager;
        public LayoutInflater LayoutInflater => LayoutInflater.From (this);
        public virtual MenuInflater MenuInflater => new MenuInflater (this);
        public View CurrentFocus => null;
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public virtual ScreenOrientation RequestedOrientation { get; set; }
        public string Title { get; set; }

        public virtual void SetContentView (int layoutResID)
        {
            Window.Content.RemoveAllViews ();
            LayoutInflater.Inflate (layoutResID, Window.Content, true);
        }

        public virtual void SetContentView (View view)
        {
            Window.Content.RemoveAllViews ();
            Window.Content.AddView (view);
        }

        public View FindViewById (int id) => Window.DecorView.FindViewById (id);
        public T FindViewById<T> (int id) where T : View => Window.DecorView.FindViewById<T> (id);

        public virtual void Finish ()
        {
            IsFinishing = true;
            ActivityHost.Finish (this);
        }

        public virtual void OnBackPressed () => Finish ();
        public void RunOnUiThread (Action action) => Looper.MainLooper.Post (action);
        public void StartActivityForResult (Intent intent, int requestCode) => StartActivity (intent);
        public virtual bool ShouldShowRequestPermissionRationale (string permission) => false;

        /// <summary>Every permission is granted here, so the answer is posted at once, all granted.</summary>
        public void RequestPermissions (string [] permissions, int requestCode)
        {
            var results = permissions.Select (_ => Permission.Granted).ToArray ();
            Looper.MainLooper.Post (() => OnRequestPermissionsResult (requestCode, permissions, results));
        }

        public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
        public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }
        public virtual void OnConfigurationChanged (Configuration newConfig) { }

        protected virtual void OnCreate (Bundle savedInstanceState) => Application.Dispatch (c => c.OnActivityCreated (this, savedInstanceState));
        protected virtual void OnPostCreate (Bundle savedInstanceState) { }
        protected virtual void OnRestart () { }
        protected virtual void OnStart () => Application.Dispatch (c => c.OnActivityStarted (this));
        protected virtual void OnRestoreInstanceState (Bundle savedInstanceState) { }
        protected virtual void OnResume () => Application.Dispatch (c => c.OnActivityResumed (this));
        protected virtual void OnPostResume () { }
        protected virtual void OnPause () => Application.Dispatch (c => c.OnActivityPaused (this));
        protected virtual void OnSaveInstanceState (Bundle outState) => Application.Dispatch (c => c.OnActivitySaveInstanceState (this, outState));
        protected virtual void OnStop () => Application.Dispatch (c => c.OnActivityStopped (this));
        protected virtual void OnDestroy () => Application.Dispatch (c => c.OnActivityDestroyed (this));
        protected virtual void OnNewIntent (Intent intent) { }
        protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        /// <summary>Called after the activity reaches a higher state and before it leaves one, so that
        /// what it holds (its fragments) follows.</summary>
        internal virtual void OnStateChanged () { }

        /// <summary>Takes the activity up or down to a state (Initialized meaning destroyed), calling the
        /// lifecycle methods between, as Android does.</summary>
        internal void MoveTo (int target)
        {
            while (State < target && !IsDestroyed) {
                switch (++State) {
                case Created:
                    AttachBaseContext (Application.Context);
                    OnCreate (null);
                    break;
                case Started:
                    if (stopped)
                        OnRestart ();
                    OnStart ();
                    if (!postCreated) {
                        postCreated = true;
                        OnPostCreate (null);
                    }
                    break;
                case Resumed:
                    OnResume ();
                    OnPostResume ();
                    break;
                }
                OnStateChanged ();
            }
            while (State > target) {
                var from = State--;
                OnStateChanged ();
                switch (from) {
                case Resumed:
                    OnPause ();
                    break;
                case Started:
                    OnSaveInstanceState (new Bundle ());
                    OnStop ();
                    stopped = true;
                    break;
                case Created:
                    IsDestroyed = true;
                    OnDestroy ();
                    break;
                }
            }
        }

        internal void Layout () => Window.DecorView.ViewTreeObserver.DispatchOnGlobalLayout ();
    }

    /// <summary>
    /// The stand-in's way for a host program to do what Android does with an app: create its
    /// application object and call OnCreate; create the activity an intent names, set its Intent and
    /// take it through OnCreate, OnStart, OnPostCreate, OnResume (and a layout pass), covering the
    /// previous one (OnPause, OnStop); finish an activity (OnPause, OnStop, OnDestroy) and resume the
    /// one below; go back; leave the app and return to it; deliver another app's intent to the activity
    /// that takes it. Context.StartActivity comes here: an intent that names an activity class starts
    /// it, any other is kept as sent out to another app.
    /// Transitions run on the main looper, so one started from inside a lifecycle method runs after
    /// that method returns. Honoured: NoHistory (attribute or flag), ClearTop, ClearTask.
    /// </summary>
    public static class ActivityHost
    {
        static readonly List<Activity> stack = new List<Activity> ();

        /// <summary>The activity on top of the back stack, or null when none is open.</summary>
        public static Activity Current {
            get {
                lock (stack)
                    return stack.Count > 0 ? stack [stack.Count - 1] : null;
            }
        }

        /// <summary>The open activities, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities {
            get {
                lock (stack)
                    return stack.ToArray ();
            }
        }

        /// <summary>Creates the application object, through its (IntPtr, JniHandleOwnership) constructor
        /// or else its parameterless one, and calls its OnCreate. It stands for a new process: the
        /// activities of an earlier one are gone.</summary>
        public static Application StartApplication (Type applicationType)
        {
            lock (stack)
                stack.Clear ();
            lock (sentOut)
                sentOut.Clear ();
            Dialog.CloseAll ();
            var ctor = applicationType.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
            var app = (Application) (ctor != null
                ? ctor.Invoke (new object [] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer })
                : Activator.CreateInstance (applicationType, true));
            app.OnCreate ();
            return app;
        }

        /// <summary>Creates an activity of the given type, sets its Intent (the one given, else one naming
        /// the type) and starts it on top of the current one.</summary>
        public static Activity Launch (Type activityType, Intent intent = null)
        {
            var activity = (Activity) Activator.CreateInstance (activityType, true);
            activity.Intent = intent ?? new Intent (Application.Context, activityType);
            Looper.MainLooper.Post (() => Start (activity));
            return activity;
        }

        /// <summary>Does what the back key does: the current activity's OnBackPressed.</summary>
        public static void Back () => Looper.MainLooper.Post (() => Current?.OnBackPressed ());

        /// <summary>Does what the home key does: the current activity is paused and stopped.</summary>
        public static void Leave () => Looper.MainLooper.Post (() => Current?.MoveTo (Activity.Created));

        /// <summary>Does what the app's icon does while the app is in the background: the current
        /// activity is restarted, started and resumed.</summary>
        public static void Return () => Looper.MainLooper.Post (() => {
            Current?.MoveTo (Activity.Resumed);
            Current?.Layout ();
        });

        /// <summary>Does what Android does with an intent another app sends (a link opened in a
        /// browser or a mail): starts the app's activity whose IntentFilter takes the intent's action
        /// and its data's scheme and host. Null when none does: Android would hand it to another app.</summary>
        public static Activity Deliver (Intent intent)
        {
            var type = Application.Context?.GetType ().Assembly.GetTypes ().FirstOrDefault (t => typeof (Activity).IsAssignableFrom (t)
                && t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Takes (intent)));
            return type == null ? null : Launch (type, intent);
        }

        static readonly List<Intent> sentOut = new List<Intent> ();

        /// <summary>The intents the app started that name none of its activities, oldest first: on a
        /// phone another app (a browser, a mail or share target) takes them.</summary>
        public static IReadOnlyList<Intent> SentOut {
            get {
                lock (sentOut)
                    return sentOut.ToArray ();
            }
        }

        internal static void Start (Intent intent)
        {
            if (intent?.ActivityType != null && typeof (Activity).IsAssignableFrom (intent.ActivityType))
                Launch (intent.ActivityType, intent);
            else if (intent != null)
                lock (sentOut)
                    sentOut.Add (intent);
        }

        static void Start (Activity next)
        {
            var previous = Current;
            previous?.MoveTo (Activity.Started);
            next.MoveTo (Activity.Created);
            if (next.IsFinishing) {
                next.MoveTo (Activity.Initialized);
                previous?.MoveTo (Activity.Resumed);
                return;
            }
            List<Activity> finished;
            lock (stack) {
                var flags = next.Intent?.Flags ?? 0;
                var clearFrom = flags.HasFlag (ActivityFlags.ClearTask) ? 0
                    : flags.HasFlag (ActivityFlags.ClearTop) ? stack.FindLastIndex (a => a.GetType () == next.GetType ()) : -1;
                finished = clearFrom < 0 ? new List<Activity> () : stack.Skip (clearFrom).ToList ();
                if (previous != null && !finished.Contains (previous) && (IsNoHistory (previous) || previous.IsFinishing))
                    finished.Add (previous);
                stack.RemoveAll (finished.Contains);
                stack.Add (next);
            }
            next.MoveTo (Activity.Resumed);
            next.Layout ();
            previous?.MoveTo (Activity.Created);
            foreach (var activity in Enumerable.Reverse (finished))
                activity.MoveTo (Activity.Initialized);
        }

        static bool IsNoHistory (Activity activity)
            => (activity.Intent?.Flags ?? 0).HasFlag (ActivityFlags.NoHistory)
                || activity.GetType ().GetCustomAttribute<ActivityAttribute> ()?.NoHistory == true;

        internal static void Finish (Activity activity) => Looper.MainLooper.Post (() => {
            bool wasTop;
            lock (stack) {
                wasTop = Current == activity;
                if (!stack.Remove (activity))
                    return;
            }
            activity.MoveTo (Activity.Started);
            if (wasTop && Current is Activity below) {
                below.MoveTo (Activity.Resumed);
                below.Layout ();
            }
            activity.MoveTo (Activity.Initialized);
        });
    }

    [AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    /// <summary>An intent an activity takes from other apps: one of the actions, with data of the
    /// scheme and, where hosts are given, of one of them ("*." before a host takes its subdomains).</summary>
    [AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute (string [] actions) { Actions = actions; }

        public string [] Actions { get; }
        public string [] Categories { get; set; }
        public string DataScheme { get; set; }
        public string [] DataHosts { get; set; }

        internal bool Takes (Intent intent)
            => Actions.Contains (intent.Action) && intent.Data?.Scheme == DataScheme
                && (DataHosts == null || DataHosts.Any (h => h == intent.Data.Host
                    || (h.StartsWith ("*.") && (intent.Data.Host ?? "").EndsWith (h.Substring (1)))));
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x04000000,
        UpdateCurrent = 0x08000000,
        CancelCurrent = 0x10000000,
        NoCreate = 0x20000000,
        OneShot = 0x40000000,
    }

    /// <summary>An intent to run later: Send() starts it.</summary>
    [Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;

        PendingIntent (Context context, Intent intent)
        {
            this.context = context;
            this.intent = intent;
        }

        public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags)
            => new PendingIntent (context, intent);

        public void Send () => context.StartActivity (intent);
    }

    /// <summary>Only its display-option constants are used from here (AppCompat's ActionBar is the one used).</summary>
    [Register ("android/app/ActionBar", DoNotGenerateAcw = true)]
    public abstract class ActionBar : Java.Lang.Object
    {
        public const int DisplayUseLogo = 1, DisplayShowHome = 2, DisplayHomeAsUp = 4, DisplayShowTitle = 8, DisplayShowCustom = 16;
    }

    /// <summary>
    /// A dialog. Show() puts it on the list of open dialogs (Open, oldest first; Shown is the newest),
    /// so a host can put it on screen (Title, Message, Buttons) and answer it: Click(which) does what
    /// tapping the button does (runs its handler, then dismisses), Cancel() what the back key does.
    /// Message and Buttons are an alert's; other dialogs have none.
    /// </summary>
    [Register ("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly List<Dialog> open = new List<Dialog> ();
        readonly Dictionary<DialogButtonType, (string Text, Action<IDialogInterface, int> Handler)> buttons
            = new Dictionary<DialogButtonType, (string, Action<IDialogInterface, int>)> ();
        IDialogInterfaceOnDismissListener dismissListener;
        IDialogInterfaceOnCancelListener cancelListener;

        public Dialog (Context context) { Context = context; }
        public Dialog (Context context, int themeResId) : this (context) { }

        public static IReadOnlyList<Dialog> Open {
            get {
                lock (open)
                    return open.ToArray ();
            }
        }

        public static Dialog Shown {
            get {
                lock (open)
                    return open.Count > 0 ? open [open.Count - 1] : null;
            }
        }

        internal static void CloseAll ()
        {
            lock (open)
                open.Clear ();
        }

        public Context Context { get; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public IReadOnlyDictionary<DialogButtonType, string> Buttons => buttons.ToDictionary (b => b.Key, b => b.Value.Text);
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }

        public event EventHandler ShowEvent;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public virtual void SetTitle (string title) => Title = title;
        public void SetMessage (string message) => Message = message;
        public void SetCancelable (bool flag) => Cancelable = flag;
        public void SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => dismissListener = listener;
        public void SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => cancelListener = listener;

        internal void SetButton (DialogButtonType which, string text, Action<IDialogInterface, int> handler)
            => buttons [which] = (text, handler);

        public virtual void Show ()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            lock (open)
                open.Add (this);
            ShowEvent?.Invoke (this, EventArgs.Empty);
        }

        public virtual void Dismiss ()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (open)
                open.Remove (this);
            DismissEvent?.Invoke (this, EventArgs.Empty);
            dismissListener?.OnDismiss (this);
        }

        public virtual void Cancel ()
        {
            if (!IsShowing)
                return;
            CancelEvent?.Invoke (this, EventArgs.Empty);
            cancelListener?.OnCancel (this);
            Dismiss ();
        }

        /// <summary>Taps the given button: runs its handler, then dismisses the dialog. A button the
        /// dialog does not have does nothing.</summary>
        public void Click (DialogButtonType which)
        {
            if (!IsShowing || !buttons.TryGetValue (which, out var button))
                return;
            button.Handler?.Invoke (this, (int) which);
            Dismiss ();
        }
    }

    /// <summary>What an alert builder is given, applied to the dialog it creates.</summary>
    sealed class AlertParams
    {
        public string Title, Message;
        public bool Cancelable = true;
        public IDialogInterfaceOnDismissListener DismissListener;
        public IDialogInterfaceOnCancelListener CancelListener;
        public readonly List<(DialogButtonType Which, string Text, Action<IDialogInterface, int> Handler)> Buttons
            = new List<(DialogButtonType, string, Action<IDialogInterface, int>)> ();

        public void Button (DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            => Buttons.Add ((which, text, handler == null ? null : (d, w) => handler (d, new DialogClickEventArgs (w))));

        public void Button (DialogButtonType which, string text, IDialogInterfaceOnClickListener listener)
            => Buttons.Add ((which, text, listener == null ? null : listener.OnClick));

        public T Apply<T> (T dialog) where T : Dialog
        {
            dialog.SetTitle (Title);
            dialog.SetMessage (Message);
            dialog.SetCancelable (Cancelable);
            dialog.SetOnDismissListener (DismissListener);
            dialog.SetOnCancelListener (CancelListener);
            foreach (var button in Buttons)
                dialog.SetButton (button.Which, button.Text, button.Handler);
            return dialog;
        }
    }

    /// <summary>What both alert builders, the platform's and AppCompat's, do: keep what they are
    /// given and apply it to the dialog they create.</summary>
    public abstract class AlertDialogBuilder<TBuilder, TDialog> : Java.Lang.Object
        where TBuilder : AlertDialogBuilder<TBuilder, TDialog> where TDialog : Dialog
    {
        readonly AlertParams p = new AlertParams ();

        protected AlertDialogBuilder (Context context) { Context = context; }

        public Context Context { get; }

        protected abstract TDialog NewDialog ();

        TBuilder Set (Action<AlertParams> set)
        {
            set (p);
            return (TBuilder) this;
        }

        public TBuilder SetTitle (string title) => Set (a => a.Title = title);
        public TBuilder SetMessage (string message) => Set (a => a.Message = message);
        public TBuilder SetCancelable (bool cancelable) => Set (a => a.Cancelable = cancelable);
        public TBuilder SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => Set (a => a.DismissListener = listener);
        public TBuilder SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => Set (a => a.CancelListener = listener);
        public TBuilder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Set (a => a.Button (DialogButtonType.Positive, text, handler));
        public TBuilder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => Set (a => a.Button (DialogButtonType.Positive, text, listener));
        public TBuilder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Set (a => a.Button (DialogButtonType.Negative, text, handler));
        public TBuilder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => Set (a => a.Button (DialogButtonType.Negative, text, listener));
        public TBuilder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Set (a => a.Button (DialogButtonType.Neutral, text, handler));
        public TBuilder SetNeutralButton (string text, IDialogInterfaceOnClickListener listener) => Set (a => a.Button (DialogButtonType.Neutral, text, listener));

        public TDialog Create () => p.Apply (NewDialog ());

        public TDialog Show ()
        {
            var dialog = Create ();
            dialog.Show ();
            return dialog;
        }
    }

    [Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog
    {
        protected AlertDialog (Context context) : base (context) { }

        [Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public class Builder : AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder (Context context) : base (context) { }
            public Builder (Context context, int themeResId) : base (context) { }

            protected override AlertDialog NewDialog () => new AlertDialog (Context);
        }
    }
}
