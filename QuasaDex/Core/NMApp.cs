using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace QuasaDex.Core.Core
{
    /// <summary>
    /// Base of the app object: registers the app start that the app creates, and calls the
    /// OnApp... methods when the platform's lifetime messages arrive.
    /// </summary>
    public abstract class NMApp : MvxApplication
    {
        private readonly List<MvxSubscriptionToken> _lifetimeSubscriptions = new List<MvxSubscriptionToken>();

        public override void Initialize()
        {
            base.Initialize();
            RegisterAppStart(CreateAppStart());

            // The messenger may be registered after the app; the subscriptions are made once it is.
            Mvx.CallbackWhenRegistered<IMvxMessenger>(messenger =>
            {
                _lifetimeSubscriptions.Add(messenger.Subscribe<NMAppWillFinishLaunchingMessage>(_ => OnAppWillFinishLaunching(), MvxReference.Strong));
                _lifetimeSubscriptions.Add(messenger.Subscribe<NMAppWillEnterForegroundMessage>(_ => OnAppWillEnterForeground(), MvxReference.Strong));
                _lifetimeSubscriptions.Add(messenger.Subscribe<NMAppDidEnterBackgroundMessage>(_ => OnAppDidEnterBackground(), MvxReference.Strong));
            });
        }

        protected abstract IMvxAppStart CreateAppStart();

        /// <summary>
        /// The app is being launched, before its first screen other than the splash screen.
        /// </summary>
        protected virtual void OnAppWillFinishLaunching()
        {
        }

        /// <summary>
        /// The app returns from the background.
        /// </summary>
        protected virtual void OnAppWillEnterForeground()
        {
        }

        /// <summary>
        /// The last screen of the app has gone.
        /// </summary>
        protected virtual void OnAppDidEnterBackground()
        {
        }
    }

    public class NMAppWillFinishLaunchingMessage : MvxMessage
    {
        public NMAppWillFinishLaunchingMessage(object sender) : base(sender)
        {
        }
    }

    public class NMAppFinishedLaunchingMessage : MvxMessage
    {
        public NMAppFinishedLaunchingMessage(object sender) : base(sender)
        {
        }
    }

    public class NMAppWillEnterForegroundMessage : MvxMessage
    {
        public NMAppWillEnterForegroundMessage(object sender) : base(sender)
        {
        }
    }

    public class NMAppDidEnterBackgroundMessage : MvxMessage
    {
        public NMAppDidEnterBackgroundMessage(object sender) : base(sender)
        {
        }
    }
}
