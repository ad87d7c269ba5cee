using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CydeRo.Core;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using Xunit;

namespace CydeRo.Tests
{
    public class DeepLinkTests
    {
        /// <summary>The screen on top, which hands a link the app does not open itself to Android.</summary>
        private class TopScreen : MvxAppCompatActivity
        {
            public Intent Started { get; private set; }

            public override void StartActivity(Intent intent) => Started = intent;
        }

        /// <summary>What the app logs.</summary>
        private class Log : IMvxTrace
        {
            public List<string> Lines { get; } = new List<string>();

            public void Trace(MvxTraceLevel level, string tag, System.Func<string> message) => Trace(level, tag, message());

            public void Trace(MvxTraceLevel level, string tag, string message)
            {
                lock (Lines)
                    Lines.Add(level + " " + tag + ": " + message);
            }

            public void Trace(MvxTraceLevel level, string tag, string message, params object[] args) => Trace(level, tag, string.Format(message, args));
        }

        /// <summary>A link opened, as the app's link entry publishes it; kept for the link service if it is not up yet.</summary>
        private static async Task<IDeepLinkProcessService> Open(string url, NMDeepLink.DeepLinkType type, bool appReady = true)
        {
            var deepLinks = Mvx.Resolve<IDeepLinkProcessService>();
            await TestApp.Until(() => deepLinks.UIState == DeepLinkUIState.ReadyForDeepLinks);
            if (!appReady)
                deepLinks.UIState = DeepLinkUIState.NotReady;
            Mvx.Resolve<INMMessenger>().Publish(new NMDeepLinkOpenedMessage(typeof(DeepLinkTests), NMDeepLink.CreateDeepLinkWithUrlString(url, type)),
                NMMessageDeliveryType.ImmediatelyOrOnNextSubscription);
            return deepLinks;
        }

        [Fact]
        public async Task NewspaperLinkWaitsUntilTheAppIsReadyThenOpensTheMagazine()
        {
            await TestApp.Start();
            var deepLinks = await Open("x-samplekitchen-recipes://newspaper", NMDeepLink.DeepLinkType.Predefined, appReady: false);
            var pending = Mvx.Resolve<INMDeepLinkToPendingActionsTranslatorService>();
            await TestApp.Until(() => pending.PendingDeepLinkActions.Count == 1);
            Assert.Empty(TestApp.Presenter.ShownViewModels.OfType<NewspaperRecipesViewModel>());

            // The root's screens are up again.
            deepLinks.UIState = DeepLinkUIState.ReadyForDeepLinks;
            var newspaper = await TestApp.Shown<NewspaperRecipesViewModel>();
            await TestApp.Until(() => newspaper.Title == "Magazin");
            Assert.Empty(pending.PendingDeepLinkActions);
            Assert.Single(TestApp.Presenter.ShownViewModels.OfType<NewspaperRecipesViewModel>());
        }

        [Fact]
        public async Task UniversalLinkTheAppCannotHandleIsOpenedOutsideTheApp()
        {
            await TestApp.Start();
            var top = (TopScreen)ActivityHost.Launch(typeof(TopScreen));
            await TestApp.Until(() => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity == top);

            await Open("https://www.example.org/recipes/4711?from=mail", NMDeepLink.DeepLinkType.UniversalLink);
            await TestApp.Until(() => top.Started != null);
            Assert.Equal(Intent.ActionView, top.Started.Action);
            Assert.Equal("https://www.example.org/recipes/4711?from=mail", top.Started.Data.ToString());
            Assert.Empty(Mvx.Resolve<INMDeepLinkToPendingActionsTranslatorService>().PendingDeepLinkActions);
        }

        [Fact]
        public async Task UnlockLinkThatDoesNotDecodeIsRejectedAndUnlocksNothing()
        {
            await TestApp.Start();
            var log = new Log();
            Mvx.RegisterSingleton<IMvxTrace>(log);

            // A key of the right form, but none the app's key decrypts.
            await Open("https://www.samplekitchen.example/rezepte/ul/enc/AAAAAAAAAAAAAAAAAAAAAA--", NMDeepLink.DeepLinkType.UniversalLink);
            await TestApp.Until(() => { lock (log.Lines) return log.Lines.Any(l => l.Contains("Failed to deserialize UL-key-string")); });
            Assert.Empty(TestApp.Presenter.ShownViewModels.OfType<UnlockedRecipeViewModel>());
            Assert.Null(Dialog.Shown);
        }
    }
}
