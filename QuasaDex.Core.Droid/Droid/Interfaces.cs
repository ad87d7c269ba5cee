using System.Threading.Tasks;
using AndroidX.Fragment.App;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;

namespace QuasaDex.Core.Droid
{
    /// <summary>
    /// An activity or fragment that shows fragments for view model requests and closes them again;
    /// the presenter offers each request and close to the hosts it knows.
    /// </summary>
    public interface INMSupportFragmentHost
    {
        bool CanShowRequest(MvxViewModelRequest request);

        /// <summary>
        /// True when the host showed a fragment it already holds for the request.
        /// </summary>
        bool ShowCachedFragmentIfAvailable(MvxViewModelRequest request);

        void ShowRequest(MvxViewModelRequest request, Fragment fragment);

        bool CanCloseViewModel(IMvxViewModel viewModel);

        void CloseViewModel(IMvxViewModel viewModel);
    }

    public interface INMSupportFragmentHostsSupportingPresenter : IMvxAndroidViewPresenter
    {
        void RegisterHost(INMSupportFragmentHost host);

        void UnregisterHost(INMSupportFragmentHost host);
    }

    public interface INMSupportFragmentViewLoader
    {
        Fragment LoadFragment(MvxViewModelRequest request);

        Fragment LoadFragment(MvxViewModelRequest request, Bundle argumentsBundle);
    }

    /// <summary>
    /// An activity whose content is kept out of screenshots, and which is not resumed from the
    /// background but restarted from the splash screen.
    /// </summary>
    public interface INMPreventResumeView
    {
        bool ContainsSensitiveContent { get; }
    }

    /// <summary>
    /// A protected activity that decides each time whether it may be resumed.
    /// </summary>
    public interface INMConditionalPreventResumeView : INMPreventResumeView
    {
        bool ShouldPreventResume { get; }
    }

    public enum NMAndroidApplicationState
    {
        Foreground,
        Background
    }

    public interface INMAndroidApplicationStateMonitor
    {
        NMAndroidApplicationState ApplicationState { get; }
    }

    public interface INMNativeRuntimePermissionsService
    {
        bool CanGetPermission(string permission);

        bool CanGetPermissions(string[] permissions);

        PermissionResponse GetCurrentPermissionsStatus(string[] permissions);

        Task<PermissionResponse> RequestPermissions(string[] permissions);
    }

    /// <summary>
    /// AttachDetach detaches the fragments under the top one, besides hiding them.
    /// </summary>
    public enum NMNavigationStackMode
    {
        AttachDetach
    }

    /// <summary>
    /// Names the "Object" target of bindings whose target is an action that gets each new value.
    /// </summary>
    public interface IValueHolder
    {
        object Object { get; set; }
    }
}

// Namespaces that the code imports but takes no type from: a namespace exists for an importing
// assembly only if it holds a type.
namespace QuasaDex.Core.Droid.Fragging.Attributes
{
    internal static class NamespaceAnchor
    {
    }
}

namespace QuasaDex.Core.Core.Global
{
    internal static class NamespaceAnchor
    {
    }
}

namespace QuasaDex.Core.Core.Global.Events
{
    internal static class NamespaceAnchor
    {
    }
}
