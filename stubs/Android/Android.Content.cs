// Stand-in for Mono.Android (not served here): Android.Content. A context answers with the
// application's package name, real files/cache folders under a data folder, assets from a folder and
// plain resources (no resource table is read here, so ids resolve to nothing); starting an activity
// goes to the activity host; permission checks answer granted; intents, bundles and shared
// preferences keep what is put in them (preferences in memory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Content
{
    [Register ("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string SensorService = "sensor";
        public const string WindowService = "window";

        protected Context () { }
        protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context ?? this;

        /// <summary>The ANDROID_PACKAGE_NAME setting, else the application class's namespace in lower case.</summary>
        public virtual string PackageName => System.Environment.GetEnvironmentVariable ("ANDROID_PACKAGE_NAME") is string name && name.Length > 0
            ? name : (Android.App.Application.Context?.GetType ().Namespace ?? "app").ToLowerInvariant ();

        public virtual Java.IO.File FilesDir => DataFolder ("files");
        public virtual Java.IO.File CacheDir => DataFolder ("cache");

        /// <summary>The ANDROID_DATA_DIR setting, else "android-data/{package}" under the temp folder.</summary>
        Java.IO.File DataFolder (string name)
        {
            var root = System.Environment.GetEnvironmentVariable ("ANDROID_DATA_DIR");
            if (string.IsNullOrEmpty (root))
                root = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "android-data", PackageName);
            var folder = System.IO.Path.GetFullPath (System.IO.Path.Combine (root, name));
            Directory.CreateDirectory (folder);
            return new Java.IO.File (folder);
        }

        public virtual AssetManager Assets => AssetManager.Instance;
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual Resources Resources => Resources.Default;

        public virtual Java.Lang.Object GetSystemService (string name)
        {
            switch (name) {
            case LayoutInflaterService:
                return LayoutInflater.From (this);
            case InputMethodService:
                return new Android.Views.InputMethods.InputMethodManager ();
            case WindowService:
                return new WindowManager ();
            case SensorService:
                return Android.Hardware.SensorManager.Device;
            default:
                return null;
            }
        }

        public string GetString (int resId) => Resources.GetString (resId);
        public Color GetColor (int id) => Resources.GetColor (id);
        /// <summary>
        /// Both arguments are ignored and an empty array comes back, so every lookup gives its
        /// default; Android fills the array from the attribute set and the theme.
        /// </summary>
        public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs) => new TypedArray ();

        public virtual Context CreateConfigurationContext (Configuration overrideConfiguration)
            => new ConfigurationContext (this, new Resources (overrideConfiguration));

        public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Named (name);

        public virtual void StartActivity (Intent intent) => Android.App.ActivityHost.Start (intent);
        public void StartActivity (Type type) => StartActivity (new Intent (this, type));

        /// <summary>
        /// Every permission answers granted here, unlike Android, which answers denied for a
        /// permission the app has not been granted.
        /// </summary>
        public virtual Permission CheckSelfPermission (string permission) => Permission.Granted;

        sealed class ConfigurationContext : ContextWrapper
        {
            readonly Resources resources;
            public ConfigurationContext (Context @base, Resources resources) : base (@base) { this.resources = resources; }
            public override Resources Resources => resources;
        }
    }

    [Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper (Context @base) { BaseContext = @base; }
        protected ContextWrapper () { }
        protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public Context BaseContext { get; private set; }

        /// <summary>
        /// A second call silently replaces the base context; Android throws IllegalStateException
        /// when a base context is already set.
        /// </summary>
        protected virtual void AttachBaseContext (Context @base) => BaseContext = @base;

        public override Resources Resources => BaseContext != null && BaseContext != this ? BaseContext.Resources : base.Resources;
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ReorderToFront = 0x00020000,
        ClearTask = 0x00008000,
    }

    [Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    /// <summary>An intent keeps its action, data, type, flags, extras and the activity class it names.</summary>
    [Register ("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        Bundle extras;

        public Intent () { }
        public Intent (string action) { Action = action; }
        public Intent (string action, Android.Net.Uri uri) : this (action) { Data = uri; }
        public Intent (Context packageContext, Type type)
        {
            ActivityType = type;
            Component = new ComponentName (packageContext?.PackageName, type.FullName);
        }

        /// <summary>The activity class named by the intent's component (null for an implicit intent).</summary>
        public Type ActivityType { get; }
        public ComponentName Component { get; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public Bundle Extras => extras == null ? null : new Bundle (extras);

        public Intent AddFlags (ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags (ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        Intent Put (Action<Bundle> put)
        {
            put (extras ??= new Bundle ());
            return this;
        }

        public Intent PutExtra (string name, string value) => Put (b => b.PutString (name, value));
        public Intent PutExtra (string name, string [] value) => Put (b => b.PutStringArray (name, value));
        public Intent PutExtra (string name, int value) => Put (b => b.PutInt (name, value));
        public Intent PutExtra (string name, long value) => Put (b => b.PutLong (name, value));
        public Intent PutExtra (string name, bool value) => Put (b => b.PutBoolean (name, value));
        public Intent PutExtra (string name, IParcelable value) => Put (b => b.PutParcelable (name, value));
        public Intent PutExtras (Bundle extras) => Put (b => b.PutAll (extras));

        public bool HasExtra (string name) => extras?.ContainsKey (name) == true;
        public string GetStringExtra (string name) => extras?.GetString (name);
        public string [] GetStringArrayExtra (string name) => extras?.GetStringArray (name);
        public int GetIntExtra (string name, int defaultValue) => extras?.GetInt (name, defaultValue) ?? defaultValue;
        public bool GetBooleanExtra (string name, bool defaultValue) => extras?.GetBoolean (name, defaultValue) ?? defaultValue;

        /// <summary>The activity that would handle the intent: the one it names, else, for an action, the
        /// handler a standard device has for it (a browser, a dialer, a mail client).</summary>
        public ComponentName ResolveActivity (PackageManager pm)
            => Component ?? (Action != null ? new ComponentName ("android", Action) : null);

        public static Intent CreateChooser (Intent target, string title)
            => new Intent (ActionChooser).PutExtra (ExtraIntent, target).PutExtra (ExtraTitle, title);
    }

    [Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException () { }
        public ActivityNotFoundException (string name) : base (name) { }
    }

    [Register ("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
    public interface ISharedPreferences : IJavaObject
    {
        bool Contains (string key);
        bool GetBoolean (string key, bool defValue);
        int GetInt (string key, int defValue);
        string GetString (string key, string defValue);
        ISharedPreferencesEditor Edit ();
    }

    [Register ("android/content/SharedPreferences$Editor", "", "Android.Content.ISharedPreferencesEditorInvoker")]
    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean (string key, bool value);
        ISharedPreferencesEditor PutInt (string key, int value);
        ISharedPreferencesEditor PutString (string key, string value);
        ISharedPreferencesEditor Remove (string key);
        ISharedPreferencesEditor Clear ();
        bool Commit ();
        void Apply ();
    }

    /// <summary>Preferences by name, kept in memory for the process; an editor's changes apply on Commit/Apply.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> byName = new Dictionary<string, SharedPreferences> ();
        readonly Dictionary<string, object> values = new Dictionary<string, object> ();

        public static SharedPreferences Named (string name)
        {
            lock (byName)
                return byName.TryGetValue (name ?? "", out var prefs) ? prefs : byName [name ?? ""] = new SharedPreferences ();
        }

        /// <summary>
        /// A stored value of another type yields defValue in this stub; Android throws
        /// ClassCastException instead.
        /// </summary>
        T Get<T> (string key, T defValue)
        {
            lock (values)
                return values.TryGetValue (key, out var value) && value is T t ? t : defValue;
        }

        public bool Contains (string key)
        {
            lock (values)
                return values.ContainsKey (key);
        }

        public bool GetBoolean (string key, bool defValue) => Get (key, defValue);
        public int GetInt (string key, int defValue) => Get (key, defValue);
        public string GetString (string key, string defValue) => Get (key, defValue);
        public ISharedPreferencesEditor Edit () => new Editor (this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly List<Action<Dictionary<string, object>>> changes = new List<Action<Dictionary<string, object>>> ();

            public Editor (SharedPreferences prefs) { this.prefs = prefs; }

            ISharedPreferencesEditor Change (Action<Dictionary<string, object>> change)
            {
                changes.Add (change);
                return this;
            }

            public ISharedPreferencesEditor PutBoolean (string key, bool value) => Change (v => v [key] = value);
            public ISharedPreferencesEditor PutInt (string key, int value) => Change (v => v [key] = value);
            /// <summary>
            /// A null value is stored as an entry, so Contains reports the key while GetString
            /// gives defValue; Android treats a null string as Remove.
            /// </summary>
            public ISharedPreferencesEditor PutString (string key, string value) => Change (v => v [key] = value);
            public ISharedPreferencesEditor Remove (string key) => Change (v => v.Remove (key));
            /// <summary>
            /// The clear runs in call order with the other changes, so earlier puts in the same
            /// editor are lost; Android applies a clear first, before any put or remove in that
            /// editor.
            /// </summary>
            public ISharedPreferencesEditor Clear () => Change (v => v.Clear ());

            /// <summary>
            /// Changes go only to memory, and the result is true every time; Android writes the
            /// preferences to storage and returns false when that write fails.
            /// </summary>
            public bool Commit ()
            {
                lock (prefs.values)
                    changes.ForEach (change => change (prefs.values));
                changes.Clear ();
                return true;
            }

            /// <summary>
            /// This runs synchronously, the same as Commit; Android updates memory at once and
            /// writes to storage in the background.
            /// </summary>
            public void Apply () => Commit ();
        }
    }

    [Register ("android/content/DialogInterface", "", "Android.Content.IDialogInterfaceInvoker")]
    public interface IDialogInterface : IJavaObject
    {
        void Cancel ();
        void Dismiss ();
    }

    [Register ("android/content/DialogInterface$OnClickListener", "", "Android.Content.IDialogInterfaceOnClickListenerInvoker")]
    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick (IDialogInterface dialog, int which);
    }

    [Register ("android/content/DialogInterface$OnCancelListener", "", "Android.Content.IDialogInterfaceOnCancelListenerInvoker")]
    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel (IDialogInterface dialog);
    }

    [Register ("android/content/DialogInterface$OnDismissListener", "", "Android.Content.IDialogInterfaceOnDismissListenerInvoker")]
    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss (IDialogInterface dialog);
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs (int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    [Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public PackageInfo () { }
        protected PackageInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    /// <summary>Knows the one installed package, the app: its version name is the version of the
    /// application class's assembly (major.minor.build).</summary>
    [Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager ();

        /// <summary>
        /// The flags and the package name are ignored, so any name gets an answer; Android throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
        {
            var version = Android.App.Application.Context?.GetType ().Assembly.GetName ().Version ?? new Version (1, 0, 0);
            return new PackageInfo { PackageName = packageName, VersionName = version.ToString (3) };
        }
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        FullSensor = 10,
        Locked = 14,
    }
}

namespace Android.Content.Res
{
    /// <summary>No resource table is read here: identifiers resolve to 0, strings to "", dimensions to 0.
    /// The configuration and the device's display metrics are kept.</summary>
    [Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Default = new Resources (new Configuration ());

        internal Resources (Configuration configuration) { Configuration = configuration; }

        public Configuration Configuration { get; private set; }
        public DisplayMetrics DisplayMetrics { get; } = DisplayMetrics.Device ();

        /// <summary>
        /// Every name gives 0 here; Android gives the id of a resource that exists and 0 only when
        /// none is found.
        /// </summary>
        public int GetIdentifier (string name, string defType, string defPackage) => 0;
        /// <summary>
        /// Any id gives an empty string in this stub; Android throws Resources.NotFoundException
        /// for an id that does not exist.
        /// </summary>
        public string GetString (int id) => "";
        /// <summary>
        /// Any id gives color 0 in this stub; Android throws Resources.NotFoundException for an
        /// unknown id.
        /// </summary>
        public Color GetColor (int id) => new Color (0);
        public float GetDimension (int id) => 0;
        public int GetDimensionPixelSize (int id) => 0;

        /// <summary>
        /// Only the configuration is replaced and the metrics argument is ignored; Android updates
        /// the display metrics as well.
        /// </summary>
        public void UpdateConfiguration (Configuration config, DisplayMetrics metrics) => Configuration = config;
    }

    [Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public sealed class Configuration : Java.Lang.Object
    {
        public Configuration () { Locale = Java.Util.Locale.Default; }
        /// <summary>
        /// Only the locale is copied; Android's copy constructor copies every field of the
        /// configuration.
        /// </summary>
        public Configuration (Configuration o) { Locale = o.Locale; }

        public Java.Util.Locale Locale { get; set; }

        public void SetLocale (Java.Util.Locale loc) => Locale = loc;
    }

    /// <summary>The app's assets are the files under a folder: the ANDROID_ASSETS_DIR setting, else
    /// "Assets" beside the program.</summary>
    [Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager ();

        AssetManager () { }

        static string Root => System.Environment.GetEnvironmentVariable ("ANDROID_ASSETS_DIR") is string dir && dir.Length > 0
            ? dir : System.IO.Path.Combine (AppContext.BaseDirectory, "Assets");

        public Stream Open (string fileName) => File.OpenRead (System.IO.Path.Combine (Root, fileName));

        public string [] List (string path)
        {
            var folder = System.IO.Path.Combine (Root, path ?? "");
            return Directory.Exists (folder)
                ? Directory.EnumerateFileSystemEntries (folder).Select (System.IO.Path.GetFileName).ToArray ()
                : new string [0];
        }
    }

    /// <summary>Styled attributes: no layout attributes are read here, so every lookup gives its default.</summary>
    [Register ("android/content/res/TypedArray", DoNotGenerateAcw = true)]
    public sealed class TypedArray : Java.Lang.Object
    {
        internal TypedArray () { }

        public int IndexCount => 0;
        public int GetIndex (int at) => 0;
        public bool HasValue (int index) => false;
        public int GetInt (int index, int defValue) => defValue;
        public string GetString (int index) => null;
        public int GetResourceId (int index, int defValue) => defValue;
        public Color GetColor (int index, int defValue) => new Color (defValue);
        public float GetDimension (int index, float defValue) => defValue;
        public Android.Graphics.Drawables.Drawable GetDrawable (int index) => null;
        /// <summary>
        /// Recycle does nothing, so recycling twice passes here; Android throws RuntimeException
        /// when an array is recycled twice.
        /// </summary>
        public void Recycle () { }
    }

    [Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList (int color) { DefaultColor = color; }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf (Color color) => new ColorStateList (color);
    }
}
