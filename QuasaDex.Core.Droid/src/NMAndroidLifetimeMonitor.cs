/*
 * Turns Android activity lifecycle callbacks into an application foreground or background state
 * and publishes launch, foreground and background messages through the MvvmCross messenger.
 * OnStart raises a count of started activities and OnStop lowers it. A start while the count is
 * zero means foreground, unless a splash screen launch is in progress, and a stop that brings it
 * to zero means background. An activity that opts in is sent back to a fresh splash screen task
 * when it starts from the background. Activities with sensitive content get the secure window
 * flag.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    public class NMAndroidLifetimeMonitor : MvxAndroidLifetimeMonitor, INMAndroidApplicationStateMonitor
    {
        /// <summary>
        /// Set when a splash screen activity starts and cleared when the first non-splash activity
        /// starts. While it is set, starts are reported as launching, not as entering the
        /// foreground.
        /// </summary>
        bool _isLaunchingViaSplashScreen;

        /// <summary>
        /// Zero means no activity is started, which ApplicationState reports as background.
        /// </summary>
        int _numberOfStartedActivities;

        public NMAndroidApplicationState ApplicationState => _numberOfStartedActivities > 0 ? NMAndroidApplicationState.Foreground : NMAndroidApplicationState.Background;

        public override void OnCreate(Activity activity)
        {
            base.OnCreate(activity);

            if (ContainsSensitiveContent(activity))
            {
                activity.Window.AddFlags(WindowManagerFlags.Secure);
            }
        }

        public override void OnStart(Activity activity)
        {
            base.OnStart(activity);

            // Only a start with no other started activity is redirected. The count below is still
            // incremented either way.
            if (_numberOfStartedActivities == 0 && ShouldPreventActivityResume(activity))
            {
                PreventActivityResume(activity);
            }
            else
            {
                // Only the first splash start begins a launch sequence. A second splash start
                // during the same launch publishes nothing.
                if (activity is IMvxAndroidSplashScreenActivity && !_isLaunchingViaSplashScreen)
                {
                    _isLaunchingViaSplashScreen = true;
                    NotifyAppWillFinishLaunching();
                }

                if (_isLaunchingViaSplashScreen)
                {
                    // Example: splash then main activity. The splash start publishes
                    // will-finish-launching, the main start publishes finished-launching, and no
                    // will-enter-foreground message is sent.
                    bool isNextActivity = !(activity is IMvxAndroidSplashScreenActivity);
                    if (isNextActivity)
                    {
                        _isLaunchingViaSplashScreen = false;
                        NotifyDidFinishLaunching();
                    }
                }
                else if (_numberOfStartedActivities == 0)
                {
                    NotifyWillEnterForeground();
                }
            }

            _numberOfStartedActivities++;
        }

        protected virtual bool ContainsSensitiveContent(Activity activity)
        {
            return activity is INMPreventResumeView preventResumeView && preventResumeView.ContainsSensitiveContent;
        }

        protected virtual bool ShouldPreventActivityResume(Activity activity)
        {
            var conditionalPreventResumeView = activity as INMConditionalPreventResumeView;
            // Redirecting needs a splash screen type in the loaded assemblies and an
            // INMPreventResumeView activity. A conditional view can opt out through
            // ShouldPreventResume, and a plain one always qualifies.
            return GetSplashScreenType() != null && activity is INMPreventResumeView && (conditionalPreventResumeView == null || conditionalPreventResumeView.ShouldPreventResume);
        }

        void PreventActivityResume(Activity activity)
        {
            var splashScreenType = GetSplashScreenType();
            var intent = new Intent(activity, splashScreenType);
            // NewTask with ClearTask starts the splash screen in a cleared task, so earlier
            // activities are not kept beneath it.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            activity.StartActivity(intent);
            activity.Finish();
        }

        protected virtual Type GetSplashScreenType()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assemblies)
            {
                // Takes the first creatable splash screen type from the first assembly that has
                // any. The scan repeats on every call, twice when a resume is prevented.
                var splashScreenActivityTypes = assembly.CreatableTypes().Inherits<IMvxAndroidSplashScreenActivity>().ToList();
                if (splashScreenActivityTypes.Any())
                {
                    return splashScreenActivityTypes.FirstOrDefault();
                }
            }
            return null;
        }

        public override void OnStop(Activity activity)
        {
            base.OnStop(activity);

            _numberOfStartedActivities--;
            // Reaching zero means the last started activity stopped, so background is reported.
            if (_numberOfStartedActivities == 0)
            {
                NotifyDidEnterBackground();
            }
        }

        void NotifyAppWillFinishLaunching()
        {
            IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(new NMAppWillFinishLaunchingMessage(this));
        }

        void NotifyDidFinishLaunching()
        {
            IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(new NMAppFinishedLaunchingMessage(this));
        }

        void NotifyWillEnterForeground()
        {
            IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(new NMAppWillEnterForegroundMessage(this));
        }

        void NotifyDidEnterBackground()
        {
            IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(new NMAppDidEnterBackgroundMessage(this));
        }
    }
}
