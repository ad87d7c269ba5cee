/*
 * Checks how links from other apps reach the app through TestApp and the Android test host. A
 * newspaper link that starts the app is shown above the root's tabs once they are up. A cookbook
 * link in the running app becomes a tab switch hint with no second root. A link the app cannot
 * handle goes out as a view intent, and an unlock key that does not decode is only logged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CydeRo.Core;
using CydeRo.UI.Droid;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Xunit;

namespace CydeRo.Tests
{
    public class DeepLinkTests
    {
        /// <summary>What the app logs.</summary>
        private class Log : IMvxTrace
        {
            /// <summary>
            /// The app's threads write this list and the test's waits read it, so both sides lock
            /// it.
            /// </summary>
            public List<string> Lines { get; } = new List<string>();

            public void Trace(MvxTraceLevel level, string tag, System.Func<string> message) => Trace(level, tag, message());

            public void Trace(MvxTraceLevel level, string tag, string message)
            {
                lock (Lines)
                    Lines.Add(level + " " + tag + ": " + message);
            }

            public void Trace(MvxTraceLevel level, string tag, string message, params object[] args) => Trace(level, tag, string.Format(message, args));
        }

        /// <summary>A link opened in another app while the app's screens are up.</summary>
        private static async Task Open(string url)
        {
            // Links are opened only once the deep link service is ready, and TestApp.Open must
            // answer with the splash screen activity.
            await TestApp.Until(() => Mvx.Resolve<IDeepLinkProcessService>().UIState == DeepLinkUIState.ReadyForDeepLinks);
            Assert.IsType<SplashScreenView>(TestApp.Open(url));
        }

        [Fact]
        public async Task NewspaperLinkStartsTheAppAndOpensTheMagazineOnceItsTabsAreUp()
        {
            await TestApp.Start("x-samplekitchen-recipes://newspaper");
            var newspaper = await TestApp.Shown<NewspaperRecipesViewModel>();
            await TestApp.Until(() => newspaper.Title == "Magazin");

            // The link waited for the root's screens: the magazine is shown above all four tabs.
            var shown = TestApp.Presenter.ShownViewModels.ToList();
            Assert.All(new[] { typeof(TodayViewModel), typeof(RecipeSearchViewModel), typeof(CookbookViewModel), typeof(ProfileViewModel) },
                tab => Assert.True(shown.FindIndex(vm => vm.GetType() == tab) is int i && i >= 0 && i < shown.IndexOf(newspaper)));
            Assert.Single(shown.OfType<NewspaperRecipesViewModel>());
            Assert.Empty(Mvx.Resolve<INMDeepLinkToPendingActionsTranslatorService>().PendingDeepLinkActions);
        }

        [Fact]
        public async Task CookbookLinkInTheRunningAppSwitchesTheTabWithoutStartingTheAppAgain()
        {
            await TestApp.Start();
            var tabs = new List<SwitchTabPresentationHint.Tab>();
            // What the root view does with the hint: choose the tab.
            TestApp.Presenter.AddPresentationHintHandler<SwitchTabPresentationHint>(hint =>
            {
                lock (tabs)
                    tabs.Add(hint.TargetTab);
                return true;
            });

            await Open("x-samplekitchen-recipes://cookbook");
            await TestApp.Until(() => { lock (tabs) return tabs.Count == 1; });
            Assert.Equal(SwitchTabPresentationHint.Tab.Cookbook, tabs.Single());
            // The splash screen that took the link closes again, and the single root view model
            // shows that the app was not started over.
            await TestApp.Until(() => !ActivityHost.Activities.OfType<SplashScreenView>().Any());
            Assert.Single(TestApp.Presenter.ShownViewModels.OfType<BBRootViewModel>());
        }

        [Fact]
        public async Task UniversalLinkTheAppCannotHandleIsOpenedOutsideTheApp()
        {
            await TestApp.Start();

            // The app does not handle this path, so the link goes out unchanged as an ACTION_VIEW
            // intent and no action stays pending.
            await Open("https://www.samplekitchen.example/rezepte/4711?from=mail");
            await TestApp.Until(() => ActivityHost.SentOut.Any());
            var sent = ActivityHost.SentOut.Single();
            Assert.Equal(Intent.ActionView, sent.Action);
            Assert.Equal("https://www.samplekitchen.example/rezepte/4711?from=mail", sent.Data.ToString());
            Assert.Empty(Mvx.Resolve<INMDeepLinkToPendingActionsTranslatorService>().PendingDeepLinkActions);
        }

        [Fact]
        public async Task UnlockLinkThatDoesNotDecodeIsRejectedAndUnlocksNothing()
        {
            await TestApp.Start();
            var log = new Log();
            // Registered after start, so the traces from handling the link land in this log.
            Mvx.RegisterSingleton<IMvxTrace>(log);

            // A key of the right form, but none the app's key decrypts.
            await Open("https://www.samplekitchen.example/rezepte/ul/enc/AAAAAAAAAAAAAAAAAAAAAA--");
            // The rejection shows only in the log; once it is traced, neither an unlocked recipe
            // nor a dialog is shown.
            await TestApp.Until(() => { lock (log.Lines) return log.Lines.Any(l => l.Contains("Failed to deserialize UL-key-string")); });
            Assert.Empty(TestApp.Presenter.ShownViewModels.OfType<UnlockedRecipeViewModel>());
            Assert.Null(Dialog.Shown);
        }
    }
}
