// Stand-in for MvvmCross 5's Android parts (not served here): the platform services an app resolves, and namespaces that the code imports but takes no type from.
using Android.App;
using Android.Content;

namespace MvvmCross.Platform.Droid
{
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }
}

namespace MvvmCross.Platform.Droid.Platform
{
    // The activity that was last created, started or resumed and is not destroyed yet.
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    // Told of each activity's lifecycle by the activity bases.
    public interface IMvxAndroidActivityLifetimeListener
    {
        void OnCreate(Activity activity);
        void OnStart(Activity activity);
        void OnRestart(Activity activity);
        void OnResume(Activity activity);
        void OnPause(Activity activity);
        void OnStop(Activity activity);
        void OnDestroy(Activity activity);
    }
}

// A namespace exists for an importing assembly only if it holds a type, so each gets an empty internal one.
namespace MvvmCross.Platform.Droid.Views
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Droid.Shared.Attributes
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Droid.Support.Fragment
{
    internal static class NamespaceAnchor
    {
    }
}
