/*
 * Drives the subscription flow through the running app. Each test starts a new installation, signs
 * in a new backend account and, where it needs to, reaches the buy screen by opening a locked
 * recipe. Purchases go through NMRCPurchasesService.PurchaseHandler, a static hook that a test
 * sets and then resets to null in a finally block. Outcomes are read from alerts, from the
 * presenter's shown view models and from ISubscriptionProcessService.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using CydeRo.Core;
using MvvmCross.Platform;
using QuasaDex.RevenueCat.Core;
using QuasaDex.RevenueCat.Droid;
using Xunit;

namespace CydeRo.Tests
{
    public class SubscriptionTests
    {
        /// <summary>A buy screen as a logged-in user without subscription reaches it: from a locked recipe.</summary>
        private static async Task<BuySubscriptionViewModel> BuyScreen()
        {
            // Callers must have logged in a user without a subscription first. The Today list
            // fills in asynchronously, so the next line waits for recipe 100102 before First could
            // throw.
            var today = await TestApp.Shown<TodayViewModel>();
            await TestApp.Until(() => TestApp.Recipes(today.SectionedViewItems).Any(i => i.RecipeId == "100102"));
            today.ItemClickCommand.Execute(TestApp.Recipes(today.SectionedViewItems).First(i => i.RecipeId == "100102"));
            var details = await TestApp.Shown<RecipeDetailsViewModel>();
            // The subscription item exists only once the details view has switched to its
            // subscription sub view model. Single throws if there is none or more than one.
            await TestApp.Until(() => details.SubViewModelType == typeof(RecipeDetailsSubscriptionSubViewModel));
            details.ViewItems.SelectMany(s => s.Items).OfType<RecipeDetailsSubscriptionViewItem>().Single().TrySubscriptionClickedCommand.Execute(null);
            var buy = await TestApp.Shown<BuySubscriptionViewModel>();
            // PackageViewItems stays null until the offerings arrive. The null-conditional
            // comparison is then false, so the wait keeps polling instead of throwing.
            await TestApp.Until(() => buy.PackageViewItems?.Count > 0);
            return buy;
        }

        [Fact]
        public async Task LockedRecipeOffersTheStoresPackagesAndARefusedPurchaseShowsItsAlert()
        {
            await TestApp.Start();
            await TestApp.LogIn();
            var buy = await BuyScreen();

            // Assert.Equal compares the sequences element by element, so the package order is
            // checked too: monthly first, then yearly.
            Assert.Equal(new[] { "cydero.premium.monthly", "cydero.premium.yearly" }, buy.PackageViewItems.Select(p => p.ProductIdentifier));
            Assert.Equal(new[] { false, true }, buy.PackageViewItems.Select(p => p.IsBestseller));
            Assert.Equal("CHF 69.00", buy.PackageViewItems[1].PriceText);

            // Nothing is sold: the billing stand-in refuses, and the app says why.
            await buy.PackageSelectedCommand.ExecuteAsync(buy.PackageViewItems[1]);
            var alert = await TestApp.Alert();
            Assert.Equal("Kauf nicht erlaubt", alert.Title);
            // After the refused purchase, loading is cleared, the buy screen stays open and the
            // subscription is still None.
            Assert.False(buy.IsLoading);
            Assert.Contains(buy, TestApp.Presenter.ShownViewModels);
            Assert.Equal(SubscriptionType.None, await Mvx.Resolve<ISubscriptionProcessService>().GetSubscriptionType());
        }

        [Fact]
        public async Task StoreErrorsShowTheirOwnAlertAndAUserCancelShowsNone()
        {
            await TestApp.Start();
            await TestApp.LogIn();
            var buy = await BuyScreen();
            var error = NMRCPurchasesErrorCode.PurchaseCancelledError;
            // The lambda captures the variable error, so reassigning it below changes what the
            // next purchase throws. The flag is true only for PurchaseCancelledError.
            NMRCPurchasesService.PurchaseHandler = package => throw new NMRCPurchasesErrorException(error, error == NMRCPurchasesErrorCode.PurchaseCancelledError);
            try
            {
                await buy.PackageSelectedCommand.ExecuteAsync(buy.PackageViewItems[0]);
                error = NMRCPurchasesErrorCode.ReceiptAlreadyInUseError;
                await buy.PackageSelectedCommand.ExecuteAsync(buy.PackageViewItems[0]);
            }
            finally
            {
                // Reset so later tests get the default purchase behaviour again.
                NMRCPurchasesService.PurchaseHandler = null;
            }

            // The cancel came first: had it an alert, that one would be open too.
            var alert = await TestApp.Alert();
            Assert.Equal("Bereits verwendet", alert.Title);
            // Exactly one dialog is open, so the cancelled purchase added none.
            Assert.Single(Dialog.Open);
        }

        [Fact]
        public async Task CompletedPurchaseClosesTheScreenOnceTheRefreshedTokenCarriesTheSubscription()
        {
            await TestApp.Start();
            var email = (await TestApp.LogIn()).Email;
            var buy = await BuyScreen();
            // The store takes the money, and the backend grants this test's own user the role.
            NMRCPurchasesService.PurchaseHandler = package =>
            {
                // The role is added to the backend user during the purchase itself. The app only
                // sees it by fetching the user's token again.
                TestApp.Users.FindUser(email).Roles.Add("Journal CyvaVio");
                return new NMRCPurchaserInfo();
            };
            try
            {
                // Not awaited. The next line polls until the buy screen is gone, with the
                // 15-second default timeout.
                buy.PackageSelectedCommand.Execute(buy.PackageViewItems[1]);
                await TestApp.Until(() => !TestApp.Presenter.ShownViewModels.Contains(buy));
            }
            finally
            {
                NMRCPurchasesService.PurchaseHandler = null;
            }

            Assert.Equal(SubscriptionType.Premium, await Mvx.Resolve<ISubscriptionProcessService>().GetSubscriptionType());
            // A successful purchase leaves no alert open.
            Assert.Null(Dialog.Shown);
        }

        [Fact]
        public async Task SubscriptionTypeFollowsTheRolesOfTheUsersToken()
        {
            await TestApp.Start();
            var subscriptions = Mvx.Resolve<ISubscriptionProcessService>();
            // Before any login there is no subscription.
            Assert.Equal(SubscriptionType.None, await subscriptions.GetSubscriptionType());

            await TestApp.LogIn();
            Assert.Equal(SubscriptionType.None, await subscriptions.GetSubscriptionType());
            // Each LogIn signs in a new account, so only the roles passed in this call count.
            await TestApp.LogIn("Journal CyvaVio");
            Assert.Equal(SubscriptionType.Premium, await subscriptions.GetSubscriptionType());
            Assert.False(await subscriptions.IsGlutenFreeOnlySubscription());
            // Gluten-free outranks premium; only without premium is it gluten-free only.
            await TestApp.LogIn("Journal CyvaVio", "Vivre sans gluten");
            Assert.Equal(SubscriptionType.Glutenfree, await subscriptions.GetSubscriptionType());
            Assert.False(await subscriptions.IsGlutenFreeOnlySubscription());
            // A user with only a gluten-free role counts as gluten-free only. Both role names
            // checked here map to Glutenfree.
            await TestApp.LogIn("Glutenfrei leben");
            Assert.Equal(SubscriptionType.Glutenfree, await subscriptions.GetSubscriptionType());
            Assert.True(await subscriptions.IsGlutenFreeOnlySubscription());
        }

        [Fact]
        public async Task GlutenFreeChoiceAfterLoginDecidesTheTodayScreen()
        {
            await TestApp.Start();
            var email = Guid.NewGuid().ToString("N") + "@example.test";
            // The user is added directly to the backend store so that the login can be typed
            // through the login screen.
            TestApp.Users.AddUser(email, "secret12", "Anna", "Muster", "Journal CyvaVio", "Glutenfrei leben");
            // The root view model is taken now so that its Today command can be used after the
            // login.
            var root = await TestApp.Shown<BBRootViewModel>();
            var profile = await TestApp.Shown<ProfileViewModel>();
            // Wait for the profile's three sections. The first item of the first section opens the
            // login screen.
            await TestApp.Until(() => profile.ViewItems.Count == 3);
            profile.ViewItems[0].Items[0].ItemSelectedCommand.Execute(null);
            var login = await TestApp.Shown<LoginViewModel>();
            login.Username = email;
            login.Password = "secret12";
            login.LoginCommand.Execute(null);

            var choice = await TestApp.Shown<CustomConfirmationViewModel>();
            Assert.Equal("Welche Rezepte möchtest du sehen?", choice.CustomTitle);
            Assert.Equal("ALLE REZEPTE", choice.LeftButtonTitle);
            Assert.Equal("GLUTENFREI", choice.RightButtonTitle);
            // The right button is the gluten-free choice.
            choice.RightButtonCommand.Execute(null);
            await TestApp.Until(() => !TestApp.Presenter.ShownViewModels.Contains(choice));

            root.ShowTodayViewModelCommand.Execute(null);
            // Showing Today again adds a second TodayViewModel. Last picks the new one, whose list
            // reflects the choice.
            await TestApp.Until(() => TestApp.Presenter.ShownViewModels.OfType<TodayViewModel>().Count() == 2);
            var today = TestApp.Presenter.ShownViewModels.OfType<TodayViewModel>().Last();
            await TestApp.Until(() => TestApp.Recipes(today.SectionedViewItems).Any(i => !i.IsInterim));
            // With the gluten-free choice, recipe 100103 is left out and 100101 is kept.
            Assert.DoesNotContain(TestApp.Recipes(today.SectionedViewItems), r => r.RecipeId == "100103");
            Assert.Contains(TestApp.Recipes(today.SectionedViewItems), r => r.RecipeId == "100101");
        }
    }
}
