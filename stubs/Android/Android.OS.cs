// Stand-in for Mono.Android (not served here): Android.OS. Plain, except what the app's start runs
// through: the main looper runs what is posted to it, a handler posts to it (delayed posts on a
// timer), a bundle keeps what is put in it, and the external-storage directory is a real folder
// taken from a setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>The main thread's message queue. There is no UI thread here, so it runs one action at a
    /// time on whichever thread posts while it is idle; what is posted while an action runs (from inside
    /// it, or from another thread) waits in order and runs right after it, on that same thread.</summary>
    [Register ("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        static readonly HashSet<Timer> timers = new HashSet<Timer> ();
        readonly Queue<(Action Action, ExecutionContext Context)> queue = new Queue<(Action, ExecutionContext)> ();
        bool running;

        Looper () { }

        public static Looper MainLooper { get; } = new Looper ();

        public static Looper MyLooper () => MainLooper;

        /// <summary>Each action runs in the execution context it was posted from, as .NET's own
        /// dispatchers run theirs.</summary>
        internal void Post (Action action)
        {
            lock (queue) {
                queue.Enqueue ((action, ExecutionContext.Capture ()));
                if (running)
                    return;
                running = true;
            }
            while (true) {
                (Action Action, ExecutionContext Context) next;
                lock (queue) {
                    if (queue.Count == 0) {
                        running = false;
                        return;
                    }
                    next = queue.Dequeue ();
                }
                try {
                    if (next.Context == null)
                        next.Action ();
                    else
                        ExecutionContext.Run (next.Context, state => ((Action) state) (), next.Action);
                } catch {
                    lock (queue)
                        running = false;
                    throw;
                }
            }
        }

        internal void PostDelayed (Action action, long delayMillis)
        {
            Timer timer = null;
            timer = new Timer (_ => {
                lock (timers)
                    timers.Remove (timer);
                timer.Dispose ();
                Post (action);
            });
            lock (timers)
                timers.Add (timer);
            timer.Change (Math.Max (0, delayMillis), Timeout.Infinite);
        }
    }

    [Register ("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        public Handler () : this (Looper.MyLooper ()) { }
        public Handler (Looper looper) { Looper = looper; }
        protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Looper = Looper.MainLooper; }

        public Looper Looper { get; }

        public bool Post (Action action)
        {
            Looper.Post (action);
            return true;
        }

        public bool PostDelayed (Action action, long delayMillis)
        {
            Looper.PostDelayed (action, delayMillis);
            return true;
        }
    }

    [Register ("android/os/Message", DoNotGenerateAcw = true)]
    public sealed class Message : Java.Lang.Object
    {
        public Message () { }
    }

    [Register ("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public interface IParcelable : IJavaObject { }

    [Register ("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
    public interface IBinder : IJavaObject { }

    /// <summary>A key-value store: what is put under a key is what is read back.</summary>
    [Register ("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object> ();

        public Bundle () { }
        public Bundle (Bundle b)
        {
            if (b != null)
                PutAll (b);
        }

        public bool IsEmpty => values.Count == 0;
        public int Size () => values.Count;
        public ICollection<string> KeySet () => values.Keys.ToList ();
        public bool ContainsKey (string key) => values.ContainsKey (key);
        public void Remove (string key) => values.Remove (key);
        public void Clear () => values.Clear ();
        public void PutAll (Bundle bundle)
        {
            foreach (var pair in bundle.values)
                values [pair.Key] = pair.Value;
        }

        T Get<T> (string key, T defaultValue) => values.TryGetValue (key, out var value) && value is T t ? t : defaultValue;

        public void PutString (string key, string value) => values [key] = value;
        public string GetString (string key) => Get<string> (key, null);
        public string GetString (string key, string defaultValue) => Get (key, defaultValue);
        public void PutStringArray (string key, string [] value) => values [key] = value;
        public string [] GetStringArray (string key) => Get<string []> (key, null);
        public void PutInt (string key, int value) => values [key] = value;
        public int GetInt (string key) => Get (key, 0);
        public int GetInt (string key, int defaultValue) => Get (key, defaultValue);
        public void PutLong (string key, long value) => values [key] = value;
        public long GetLong (string key) => Get (key, 0L);
        public void PutBoolean (string key, bool value) => values [key] = value;
        public bool GetBoolean (string key) => Get (key, false);
        public bool GetBoolean (string key, bool defaultValue) => Get (key, defaultValue);
        public void PutStringArrayList (string key, IList<string> value) => values [key] = value?.ToList ();
        public IList<string> GetStringArrayList (string key) => Get<IList<string>> (key, null);
        public void PutParcelable (string key, IParcelable value) => values [key] = value;
        public IParcelable GetParcelable (string key) => Get<IParcelable> (key, null);
        public void PutBundle (string key, Bundle value) => values [key] = value;
        public Bundle GetBundle (string key) => Get<Bundle> (key, null);
    }

    public enum BuildVersionCodes
    {
        JellyBeanMr1 = 17,
        Kitkat = 19,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
    }

    /// <summary>The device this stand-in plays: API level 29.</summary>
    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
            public static string Release => "10";
        }
    }

    public static class SystemClock
    {
        public static long UptimeMillis () => System.Environment.TickCount64;
    }

    /// <summary>System tracing sections: nothing traces here.</summary>
    public static class Trace
    {
        public static void BeginSection (string sectionName) { }
        public static void EndSection () { }
    }

    public static class Environment
    {
        /// <summary>The folder set by ANDROID_EXTERNAL_STORAGE, else "android-external-storage" under
        /// the temp folder; made if missing.</summary>
        public static Java.IO.File ExternalStorageDirectory {
            get {
                var path = System.Environment.GetEnvironmentVariable ("ANDROID_EXTERNAL_STORAGE");
                if (string.IsNullOrEmpty (path))
                    path = Path.Combine (Path.GetTempPath (), "android-external-storage");
                path = Path.GetFullPath (path);
                Directory.CreateDirectory (path);
                return new Java.IO.File (path);
            }
        }
    }
}
