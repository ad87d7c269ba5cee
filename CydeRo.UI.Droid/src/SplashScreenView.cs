using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using CydeRo.Core;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// NoHistory removes the splash from the back stack once it hands off, so Back does not return
    /// to it.
    /// </summary>
    [Activity(
        Label = "@string/app_name",
        Theme = "@style/Theme.CydeRo.Splash",
        MainLauncher = true,
        Icon = "@mipmap/ic_launcher",
        NoHistory = true,
        ScreenOrientation = ScreenOrientation.Portrait
    )]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "x-samplekitchen-recipes")]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "https", DataHosts = new[] { "*.samplekitchen.example", "*.stagingkitchen.example" })]
    public class SplashScreenView : MvxSplashScreenActivity
    {
        /// <summary>
        /// The base receives the splash layout's generated resource id.
        /// </summary>
        public SplashScreenView() : base(Resource.Layout.SplashScreenView)
        {
        }

        /// <summary>
        /// The app's entry for links: the link is handed on as an NMDeepLinkOpenedMessage, which
        /// waits until the app is ready. Once the app's screens are up, the link opens on them and
        /// the splash closes instead of starting the app again.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var link = Intent?.Data;
            if (link == null)
            {
                return;
            }

            var isAppUp = Mvx.Resolve<IDeepLinkProcessService>().UIState == DeepLinkUIState.ReadyForDeepLinks;
            var deepLink = link.Scheme == "https"
                ? NMDeepLink.CreateDeepLinkFromUniversalLinkWithUrlString(link.ToString())
                : NMDeepLink.CreatePredefinedDeeplinkWithUrlString(link.ToString());
            Mvx.Resolve<INMMessenger>().Publish(new NMDeepLinkOpenedMessage(this, deepLink), NMMessageDeliveryType.ImmediatelyOrOnNextSubscription);
            if (isAppUp)
            {
                Finish();
            }
        }
    }
}
