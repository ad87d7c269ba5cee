/*
 * Tests the profile tab and app-wide settings: the profile's rows and legal page, the recipe-type
 * row shown to gluten-free subscribers, language change restarting the root, notification toggles
 * stored in preferences, the rating prompt schedule, foreground counting, the what's-new pop-up
 * and launch tasks meeting rejected credentials. Rows flattens the profile's sections into
 * "Title|SubTitle" strings so whole screens compare as one sequence. Profile waits until the
 * profile is current with its three sections, and FirstStartSettled and RestartSettled wait for
 * background work before and after TestApp.Restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CydeRo.Core;
using CydeRo.UI.Droid;
using MvvmCross.Platform;
using Xunit;

namespace CydeRo.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// An empty subtitle still leaves the separator, e.g. "Hilfe|", while the language row
        /// reads "Sprache|Deutsch".
        /// </summary>
        private static IEnumerable<string> Rows(ProfileViewModel profile)
            => profile.ViewItems.SelectMany(s => s.Items).Select(i => i.Title + "|" + i.SubTitle);

        /// <summary>The profile tab on top, once the what's-new pop-up of the first start is closed.</summary>
        private static async Task<ProfileViewModel> Profile()
        {
            await TestApp.CloseWhatsNew();
            var profile = await TestApp.Shown<ProfileViewModel>();
            // Three sections must be built before rows are read by section index.
            await TestApp.Until(() => TestApp.Presenter.CurrentViewModel == profile && profile.ViewItems.Count == 3);
            return profile;
        }

        /// <summary>The app started again, as after its process ended: the same installation and folders.</summary>
        // Once the first start's work is done, so none of it runs on into the next.
        private static Task FirstStartSettled()
        {
            // Waits until the newest Today screen lists a recipe that is not interim and every
            // cookbook has its suggested recipes.
            var shown = TestApp.Presenter.ShownViewModels;
            return TestApp.Until(() => TestApp.Recipes(shown.OfType<TodayViewModel>().Last().SectionedViewItems).Any(i => !i.IsInterim)
                && shown.OfType<CookbookViewModel>().All(c => c.SuggestedRecipeContainerViewItem != null));
        }

        private static async Task RestartSettled()
        {
            // After a restart the profile must be shown again and deep links ready before the new
            // start counts as settled.
            await TestApp.Until(() => TestApp.Presenter.ShownViewModels.OfType<ProfileViewModel>().Any());
            await TestApp.Until(() => Mvx.Resolve<IDeepLinkProcessService>().UIState == DeepLinkUIState.ReadyForDeepLinks);
        }

        [Fact]
        public async Task ProfileListsItsRowsAndTheRecipeTypeRowOnlyForGlutenFree()
        {
            await TestApp.Start();
            var root = await TestApp.Shown<BBRootViewModel>();
            var profile = await Profile();
            // Signed out, the profile has no row for the cookbook or the recipe type.
            Assert.Equal(new[] { "Anmelden|", "Mitteilungen|", "Sprache|Deutsch", "Hilfe|", "Datenschutz|", "Nutzungsbedingungen|", "Impressum|" }, Rows(profile));

            // The legal row shows the licences bundled as an asset.
            profile.ViewItems[2].Items[2].ItemSelectedCommand.Execute(null);
            var legal = await TestApp.Shown<WebViewViewModel>();
            Assert.Equal("file:///android_asset/Html/licenses.html", legal.Url);
            // The asset is read through the asset service to check that the file behind the URL
            // exists and holds the licences.
            using (var page = new StreamReader(Mvx.Resolve<IAssetFileStreamService>().Open("Html/licenses.html")))
                Assert.Contains("Licences", page.ReadToEnd());
            legal.CloseCommand.Execute(null);

            // A gluten-free subscriber, back on the profile from the notification settings.
            var email = Guid.NewGuid().ToString("N") + "@example.test";
            // The last argument adds the gluten-free subscription alongside the journal one.
            TestApp.Users.AddUser(email, "secret12", "Anna", "Muster", "Journal CyvaVio", "Glutenfrei leben");
            await Mvx.Resolve<IAuthenticationProcessService>().AuthenticateUser(email, "secret12");
            // Opening and closing notification settings brings the profile back, and the wait
            // below sees section 1 rebuilt with three rows.
            profile.ViewItems[1].Items[0].ItemSelectedCommand.Execute(null);
            (await TestApp.Shown<NotificationSettingsViewModel>()).CloseCommand.Execute(null);
            await TestApp.Until(() => profile.ViewItems[1].Items.Count == 3);
            Assert.Equal(new[] { "Anmelden|" + email, "Digitales Kochbuch|", "Mitteilungen|", "Sprache|Deutsch", "Rezepte|Nur glutenfreie Rezepte",
                "Hilfe|", "Datenschutz|", "Nutzungsbedingungen|", "Impressum|" }, Rows(profile));

            // Choosing all recipes in the row's pop-up: Today then loads the screen with every recipe.
            var recipeType = profile.ViewItems[1].Items[2];
            // Index 1 picks the second option of the row's pop-up, "Alle Rezepte".
            recipeType.ItemSelectedCommand.Execute(new PopUpItemClickCommandArgs(recipeType, 1));
            await TestApp.Until(() => recipeType.SubTitle == "Alle Rezepte");
            root.ShowTodayViewModelCommand.Execute(null);
            // Opening Today again creates a second TodayViewModel, so the wait counts two and
            // reads the newest.
            await TestApp.Until(() => TestApp.Presenter.ShownViewModels.OfType<TodayViewModel>().Count() == 2);
            var today = TestApp.Presenter.ShownViewModels.OfType<TodayViewModel>().Last();
            await TestApp.Until(() => TestApp.Recipes(today.SectionedViewItems).Any(r => r.RecipeId == "100103"));
        }

        [Fact]
        public async Task ChoosingFrenchInTheProfileStartsTheAppAgainInFrench()
        {
            await TestApp.Start();
            var profile = await Profile();
            var language = profile.ViewItems[1].Items[1];
            Assert.Equal(new[] { "Deutsch", "Französisch" }, profile.LanguageNames);

            // Index 1 is French in LanguageNames; the first attempt is cancelled with the negative
            // button.
            language.ItemSelectedCommand.Execute(new PopUpItemClickCommandArgs(language, 1));
            var alert = await TestApp.Alert();
            Assert.Equal("Sprache ändern?", alert.Title);
            alert.Click(DialogButtonType.Negative);
            language.ItemSelectedCommand.Execute(new PopUpItemClickCommandArgs(language, 1));
            // The second attempt shows a new dialog, told apart from the cancelled one, and it is
            // confirmed.
            await TestApp.Until(() => Dialog.Shown != null && Dialog.Shown != alert);
            Dialog.Shown.Click(DialogButtonType.Positive);

            // Only the confirmed change starts the root again; its tabs are French, the backend's texts too.
            await TestApp.Until(() => TestApp.Presenter.ShownViewModels.OfType<ProfileViewModel>().Count() == 2);
            // Confirming restarted the root, so each of profile and root now has a second
            // instance.
            Assert.Equal(2, TestApp.Presenter.ShownViewModels.OfType<BBRootViewModel>().Count());
            var french = TestApp.Presenter.ShownViewModels.OfType<ProfileViewModel>().Last();
            await TestApp.Until(() => french.ViewItems.Count == 3);
            Assert.Contains("Langue|Français", Rows(french));
            var today = TestApp.Presenter.ShownViewModels.OfType<TodayViewModel>().Last();
            await TestApp.Until(() => today.SectionedViewItems.Any(s => s.Header?.HeaderTitle == "Pour la soirée"));
        }

        [Fact]
        public async Task NotificationSettingsShowTheThreeTogglesAndSaveEachChange()
        {
            await TestApp.Start();
            var preferences = Mvx.Resolve<IUserPreferencesDataService>();
            // The first launch turns every notification on.
            await TestApp.Until(() => !preferences.IsFreshInstallation);
            (await Profile()).ViewItems[1].Items[0].ItemSelectedCommand.Execute(null);
            var settings = await TestApp.Shown<NotificationSettingsViewModel>();
            await TestApp.Until(() => settings.ViewItems.Count == 1);
            var rows = settings.ViewItems[0].Items;
            Assert.Equal(new[] { "Neuigkeiten", "Neue Rezepte", "Neue Ausgabe" }, rows.Select(r => r.NameDisplayString));
            Assert.All(rows, r => Assert.True(r.IsEnabled && r.IsConfigurable));
            // Notifications need no runtime permission on Android: never denied, so no footer.
            Assert.Null(settings.ViewItems[0].Footer);

            // Toggling recipe notifications changes only that preference; the other two stay on.
            rows[1].ToggleNotificationCommand.Execute(rows[1]);
            await TestApp.Until(() => !preferences.AreRecipeNotificationsEnabled);
            Assert.False(rows[1].IsEnabled);
            Assert.True(preferences.AreNewsNotificationsEnabled && preferences.AreNewspaperNotificationsEnabled);
            rows[1].ToggleNotificationCommand.Execute(rows[1]);
            await TestApp.Until(() => preferences.AreRecipeNotificationsEnabled);
        }

        [Fact]
        public async Task RatingIsAskedForAfterTenLaunchesThenOnlyEveryFiveDaysAndAtMostThreeTimes()
        {
            await TestApp.Start();
            var usage = Mvx.Resolve<IUsageProcessService>();
            var rating = Mvx.Resolve<IRatingProcessService>();
            var preferences = Mvx.Resolve<IUserPreferencesDataService>();
            Func<int> shown = () => TestApp.Presenter.ShownViewModels.OfType<RatingViewModel>().Count();
            // Counts launches up to nine; with nine the prompt is not shown and
            // NumberOfTimesShownRatingUI stays 0, while the tenth count shows it.
            while (usage.GetAppLaunchAndForegroundingCount() < 9)
                usage.CountAppLaunchAndForegrounding();

            await rating.ShowRatingUiIfNecessary();
            Assert.Equal(0, preferences.NumberOfTimesShownRatingUI);
            usage.CountAppLaunchAndForegrounding();
            await rating.ShowRatingUiIfNecessary();
            await TestApp.Until(() => shown() == 1);

            // Not again within five days; after them, yes; never a fourth time.
            await rating.ShowRatingUiIfNecessary();
            Assert.Equal(1, preferences.NumberOfTimesShownRatingUI);
            // Setting the last showing six days back clears the five-day gap, so the next check
            // shows the prompt again.
            preferences.DayLastShownRatingUI = DateTime.UtcNow.AddDays(-6);
            await rating.ShowRatingUiIfNecessary();
            await TestApp.Until(() => shown() == 2);
            // With the count at 3 the cap holds even past the gap: the count stays 3 and only two
            // prompts were shown.
            preferences.NumberOfTimesShownRatingUI = 3;
            preferences.DayLastShownRatingUI = DateTime.UtcNow.AddDays(-6);
            await rating.ShowRatingUiIfNecessary();
            Assert.Equal(3, preferences.NumberOfTimesShownRatingUI);
            Assert.Equal(2, shown());
        }

        [Fact]
        public async Task LeavingTheAppAndComingBackCountsForTheRatingLikeALaunch()
        {
            await TestApp.Start();
            var usage = Mvx.Resolve<IUsageProcessService>();
            // The start counts as the first launch once the splash screen is gone.
            await TestApp.Until(() => usage.GetAppLaunchAndForegroundingCount() == 1 && !(ActivityHost.Current is SplashScreenView));

            // Leave and Return send the app to the background and back, which counts as launch
            // number 2.
            ActivityHost.Leave();
            ActivityHost.Return();
            await TestApp.Until(() => usage.GetAppLaunchAndForegroundingCount() == 2);
        }

        [Fact]
        public async Task WhatsNewIsShownAtTheFirstStartAndNotAtTheNext()
        {
            await TestApp.Start();
            var whatsNew = await TestApp.Shown<WhatsNewViewModel>();
            Assert.Equal("Einkaufsliste", whatsNew.ViewItems.Single().Title);
            await TestApp.Until(() => !Mvx.Resolve<IUserPreferencesDataService>().IsFreshInstallation);
            Assert.Single(TestApp.Presenter.ShownViewModels.OfType<WhatsNewViewModel>());

            await FirstStartSettled();
            // The restart keeps the installation, so the flag cleared during the first start stays
            // cleared.
            await TestApp.Restart();
            await RestartSettled();
            // The root has decided: had it wanted the pop-up, the flag would still say so or the pop-up be shown.
            Assert.False(Mvx.Resolve<IWhatsNewService>().ShouldShowWhatsNewPopup());
            Assert.Empty(TestApp.Presenter.ShownViewModels.OfType<WhatsNewViewModel>());
        }

        [Fact]
        public async Task LaunchTasksWithStoredCredentialsTheBackendNoLongerAcceptsLogOutAndStillFinish()
        {
            await TestApp.Start();
            var email = Guid.NewGuid().ToString("N") + "@example.test";
            TestApp.Users.AddUser(email, "secret12", "Anna", "Muster");
            var authentication = Mvx.Resolve<IAuthenticationProcessService>();
            await authentication.AuthenticateUser(email, "secret12");
            var preferences = Mvx.Resolve<IUserPreferencesDataService>();
            await TestApp.Until(() => !preferences.IsFreshInstallation);
            // The password changed elsewhere; the flag the tasks clear last is set again, as at a first launch.
            TestApp.Users.FindUser(email).Password = "changed34";
            // The credentials stored at login now fail at the backend; IsFreshInstallation reading
            // false afterwards shows the launch tasks still ran to their end.
            preferences.IsFreshInstallation = true;

            await Mvx.Resolve<IAutomatedTasksProcessService>().RunAutomatedAsyncTasksForLaunchAndForegrounding();
            Assert.False(preferences.IsFreshInstallation);
            // The rejected credentials log the user out and raise an alert saying so.
            Assert.False(await authentication.IsUserLoggedIn());
            Assert.Equal("Abgemeldet", (await TestApp.Alert()).Title);
        }
    }
}
