using System.Linq;
using System.Threading.Tasks;
using CydeRo.Core;
using MvvmCross.Platform;
using Xunit;

namespace CydeRo.Tests
{
    public class CookbookTests
    {
        /// <summary>
        /// The display names of the cookbook's items in their shown order, so whole orderings can
        /// be compared.
        /// </summary>
        private static string[] Names(CookbookViewModel cookbook) => cookbook.ViewItems.Select(i => i.DisplayName).ToArray();

        /// <summary>
        /// The keys of the favourites in every list the backend holds for the user, flattened in
        /// list order; an empty array means the backend has none.
        /// </summary>
        private static string[] BackendFavorites(Backend.User user) =>
            TestApp.Users.Lists(user.Id).SelectMany(l => TestApp.Users.Favorites(l)).Select(f => f.Key).ToArray();

        /// <summary>Taps the favourite toggle of the recipe on Today.</summary>
        private static async Task ToggleOnToday(string id)
        {
            var today = await TestApp.Shown<TodayViewModel>();
            // The recipe must be listed on Today and no longer interim before its toggle is
            // tapped; First would throw if it were missing.
            await TestApp.Until(() => TestApp.Recipes(today.SectionedViewItems).Any(i => i.RecipeId == id && !i.IsInterim));
            TestApp.Recipes(today.SectionedViewItems).First(i => i.RecipeId == id).ToggleFavoriteCommand.Execute(null);
        }

        [Fact]
        public async Task AFavouriteIsSyncedToTheBackendAndListedInTheCookbookUntilItsStarIsTakenOff()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var user = await TestApp.LogIn();
            var cookbook = await TestApp.Shown<CookbookViewModel>();

            await ToggleOnToday("100101");
            // The favourite has reached the backend once the backend holds exactly this one key.
            await TestApp.Until(() => BackendFavorites(user).SequenceEqual(new[] { "100101" }));
            // The sync that sent the favourite then replaces the stored favourites; that is over
            // once a sync of its own has run.
            await Mvx.Resolve<IFavoriteRecipesSynchronizationService>().SynchronizeFavoriteRecipes();
            // Single fails unless the user has exactly one list on the backend.
            Assert.Equal("CyvaVio App", TestApp.Users.Lists(user.Id).Single().Name);
            await TestApp.Until(() => cookbook.ViewItems?.Count == 1);
            Assert.Equal("Tomatensuppe mit Basilikum", cookbook.ViewItems[0].DisplayName);
            Assert.Equal(ContentState.HasContent, cookbook.ContentState);

            var details = await RecipeDetailsTests.OpenFromToday("100101");
            // The star sits on the cooking mode button in the second section of the details;
            // Single fails unless there is exactly one such button.
            var star = details.ViewItems[1].Items.OfType<RecipeDetailsCookingModeButtonViewItem>().Single();
            Assert.True(star.IsFavorite);
            star.ToggleFavoriteCommand.Execute(null);
            // Removing the star first clears the backend, then the cookbook turns to NoContent
            // with an empty list and its empty state showing.
            await TestApp.Until(() => BackendFavorites(user).Length == 0);
            await TestApp.Until(() => cookbook.ContentState == ContentState.NoContent);
            Assert.Empty(cookbook.ViewItems);
            Assert.True(cookbook.IsAnyEmptyStateViewVisible);
        }

        [Fact]
        public async Task TheCookbookSortsByNameOrNewestFavouriteAndFiltersByText()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var user = await TestApp.LogIn();
            foreach (var id in new[] { "100101", "100102", "100103" })
            {
                await ToggleOnToday(id);
                // Each favourite is awaited on the backend before the next toggle, so the three
                // are favourited in id order.
                await TestApp.Until(() => BackendFavorites(user).Contains(id));
            }
            // As the next foregrounding would, after the runs the toggles started.
            await Mvx.Resolve<IFavoriteRecipesSynchronizationService>().SynchronizeFavoriteRecipes();
            var root = await TestApp.Shown<BBRootViewModel>();
            root.ShowCookbookViewModelCommand.Execute(null);
            // The cookbook is found as the presenter's current view model once the root's command
            // has shown it with all three favourites.
            await TestApp.Until(() => TestApp.Presenter.CurrentViewModel is CookbookViewModel c && c.ViewItems?.Count == 3);
            var cookbook = (CookbookViewModel)TestApp.Presenter.CurrentViewModel;

            Assert.Equal(new[] { "Spaghetti mit Zucchini-Pesto", "Tomatensuppe mit Basilikum", "Zitronen-Poulet aus dem Ofen" }, Names(cookbook));
            // Index 1 sorts by date: Tomatensuppe, favourited first, moves from the middle to the
            // end.
            cookbook.ChangeSelectedSortOptionIndexCommand.Execute(1);
            await TestApp.Until(() => cookbook.SelectedCookbookSortOption == CookbookSortOption.Date);
            Assert.Equal(new[] { "Spaghetti mit Zucchini-Pesto", "Zitronen-Poulet aus dem Ofen", "Tomatensuppe mit Basilikum" }, Names(cookbook));

            // The filter text lives on the root view model and ignores case, so SUPPE finds
            // Tomatensuppe.
            root.CookbookRecipeSearchViewInput = "SUPPE";
            await TestApp.Until(() => cookbook.ViewItems.Count == 1);
            Assert.Equal("Tomatensuppe mit Basilikum", cookbook.ViewItems[0].DisplayName);
            root.CookbookRecipeSearchViewInput = "Kuchen";
            await TestApp.Until(() => cookbook.ViewItems.Count == 0);
            // A filter with no match shows the no-results hint while ContentState stays
            // HasContent, unlike a cookbook with no favourites.
            Assert.True(cookbook.IsNoSearchResultsHintVisible);
            Assert.Equal(ContentState.HasContent, cookbook.ContentState);
        }

        [Fact]
        public async Task ALoggedOutFavouriteToggleShowsTheLoginAndStoresNothing()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            await ToggleOnToday("100101");

            // Without a login the toggle opens the login screen, and the recipe is neither marked
            // favourite nor listed in the cookbook.
            await TestApp.Shown<LoginHostingViewModel>();
            Assert.False(await Mvx.Resolve<IRecipeProcessService>().IsRecipeFavorite("100101"));
            Assert.Empty(await Mvx.Resolve<IRecipeProcessService>().GetCookbookRecipes());
        }

        [Fact]
        public async Task TheScanButtonOpensTheScannerForALoggedInUser()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            await TestApp.LogIn();
            var cookbook = await TestApp.Shown<CookbookViewModel>();
            cookbook.ScanRecipeCommand.Execute(null);
            await TestApp.Shown<ScanRecipeViewModel>();
        }
    }
}
