// Stand-in for Mono.Android (not served here): the Android namespace's Manifest and Resource constants
// (framework values), Android.Provider.Settings and Android.Preferences. Plain.
using System;
using Android.Content;

namespace Android
{
    /// <summary>
    /// Repeats framework permission strings, resource ids and the settings action, and names
    /// default preferences after the package plus a suffix, as the platform does.
    /// </summary>
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    public static class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
            public const int Home = 16908332;
        }

        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>The preferences named after the package, kept in memory for the process.</summary>
        public static ISharedPreferences GetDefaultSharedPreferences (Context context)
            => context.GetSharedPreferences (context.PackageName + "_preferences", FileCreationMode.Private);
    }
}
