/*
 * Exercises recipe search against the test backend through view model commands, polling with
 * TestApp.Until wherever results arrive asynchronously. OpenSearchTab is the shared entry: start
 * the app, close what's new, switch to the search tab, and wait for the unfiltered list. Helpers
 * reduce result collections to sorted id lists, read recent terms from overlay section 0, tap the
 * first trending category in overlay section 1 and wait for its results screen, and pick filter
 * chips by their filter context. Tests cover typed terms, hints and alerts, recent terms, trending
 * categories, paging, chip filtering, subscription-based filtering and the selected language.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CydeRo.Core;
using CydeRo.Backend;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using QuasaDex.Resources.Core;
using Xunit;

namespace CydeRo.Tests
{
    public class SearchTests
    {
        /// <summary>The search tab as a user opens it from the tab bar of the root screen.</summary>
        private static async Task<(BBRootViewModel Root, RecipeSearchViewModel Search)> OpenSearchTab()
        {
            await TestApp.Start();
            var root = await TestApp.Shown<BBRootViewModel>();
            // A new installation first shows what's new; the user closes it.
            await TestApp.CloseWhatsNew();
            root.ShowRecipeSearchViewModelCommand.Execute(null);
            // The command makes the search view model current, so it is taken from the presenter
            // rather than from root.
            var search = (RecipeSearchViewModel)TestApp.Presenter.CurrentViewModel;
            // Before anything is typed the tab lists all recipes.
            await TestApp.Until(() => Ids(search.SearchResultItems).Any());
            return (root, search);
        }

        /// <summary>
        /// Ids are sorted ascending, so comparisons do not depend on display order; a null
        /// collection counts as empty, which lets Until poll before results exist.
        /// </summary>
        private static IEnumerable<string> Ids(IEnumerable items) =>
            TestApp.Recipes(items ?? new object[0]).Select(r => r.RecipeId).OrderBy(id => id);

        /// <summary>
        /// The null-conditionals return an empty list while the overlay or its first section's
        /// items are still null, so Until can poll this without throwing.
        /// </summary>
        private static IEnumerable<string> RecentTerms(RecipeSearchViewModel search) =>
            search.SearchOverlayRecordsViewItems?[0].Items?.Cast<RecipeSearchRecentlySearchedViewItem>().Select(i => i.Title) ?? new string[0];

        /// <summary>Taps the first trending category of the overlay the search bar opens.</summary>
        private static async Task<(RecipeSearchTrendingViewItem Category, RecipeSearchResultsViewModel Results)> TapFirstTrendingCategory(BBRootViewModel root, RecipeSearchViewModel search)
        {
            root.RecipeSearchByTextCommand.Execute(null);
            // Waits for the trending section, index 1 of the overlay, to have items before the
            // first one is cast and tapped.
            await TestApp.Until(() => search.SearchOverlayRecordsViewItems?[1].Items?.Count > 0);
            var category = (RecipeSearchTrendingViewItem)search.SearchOverlayRecordsViewItems[1].Items[0];
            category.ViewItemClickedCommand.Execute(category);
            // Returns the tapped category and the results screen once it is shown, so callers can
            // check both.
            return (category, await TestApp.Shown<RecipeSearchResultsViewModel>());
        }

        /// <summary>
        /// Searches the chips of every filter category and returns the first whose filter context
        /// matches; First throws if no chip matches.
        /// </summary>
        private static RecipeFilterItemViewItem Chip(FilterViewModel screen, System.Func<object, bool> context) =>
            screen.FilterCategoryViewItems.SelectMany(s => s.Items).First(i => context(i.ItemReference.FilterContext));

        private static void Tap(RecipeFilterItemViewItem chip) => chip.ViewItemClickedCommand.Execute(chip);

        [Fact]
        public async Task TypedTermListsTheBackendsMatchesThatOpenTheirDetailsAndDoneKeepsItAsRecentTerm()
        {
            var (root, search) = await OpenSearchTab();
            root.RecipeSearchByTextCommand.Execute(null);
            // Setting the input on the root is enough to start a search; no command is executed
            // for it.
            root.RecipeSearchViewInput = "lachs";

            // With the backend's data, "lachs" matches only recipe 100104.
            await TestApp.Until(() => Ids(search.SearchResultItems).SequenceEqual(new[] { "100104" }));
            Assert.True(search.AreSearchResultsVisible);
            // Stores the term currently in the bar as a recent term.
            root.RecipeSearchAddRecentylSearchedTermCommand.Execute(null);

            await TestApp.Until(() => RecentTerms(search).SequenceEqual(new[] { "lachs" }));

            // Single also asserts that exactly one result is listed.
            var found = TestApp.Recipes(search.SearchResultItems).Single();
            found.ItemClickCommand.Execute(null);
            var details = await TestApp.Shown<RecipeDetailsViewModel>();
            await TestApp.Until(() => details.Title == "Lachs mit Kartoffeln und Dillsauce");
        }

        [Fact]
        public async Task TooShortTermsUnmatchedTermsAndOverlongTermsGetTheirHintOrAlert()
        {
            var (root, search) = await OpenSearchTab();
            root.RecipeSearchByTextCommand.Execute(null);

            // Two letters are too short: the hint appears synchronously and
            // IsInitialSearchInProgress stays false, so no search is started.
            root.RecipeSearchViewInput = "la";
            Assert.False(search.IsInitialSearchInProgress);
            Assert.True(search.IsSearchInProgressForTextSearchHintVisible);
            Assert.Equal(NMResources.GetString("RecipeSearchTextSearchHintSearchTermTooShortTitle"), search.SearchInProgressForTextSearchHintTitle);
            Assert.Equal(NMResources.GetString("RecipeSearchTextSearchHintSearchTermTooShort"), search.SearchInProgressForTextSearchHintText);

            // Four letters do start a search; once it ends, the no-results hint quotes the term.
            root.RecipeSearchViewInput = "zzzz";
            await TestApp.Until(() => !search.IsInitialSearchInProgress);
            Assert.True(search.IsNoSearchResultsForTextSearchHintVisible);
            Assert.Equal("Keine Rezepte für «zzzz».", search.NoSearchResultsDescription);

            // One character over SearchBarCharacterLimit raises an alert instead of a search.
            root.RecipeSearchViewInput = new string('a', search.SearchBarCharacterLimit + 1);
            var alert = await TestApp.Alert();
            Assert.Equal(NMResources.GetString("RecipeSearchTermTooLongExceptionTitle"), alert.Title);
            Assert.Equal(NMResources.GetString("RecipeSearchTermTooLongExceptionMessage"), alert.Message);
        }

        [Fact]
        public async Task RecentTermsAreTheLastFiveNewestFirstWithoutRepeatsInOtherCaseAndSearchAgainOnATap()
        {
            var (root, search) = await OpenSearchTab();
            root.RecipeSearchByTextCommand.Execute(null);
            // Seven terms, "Suppe" repeating "suppe" in other case, leave six distinct terms; the
            // expected five newest first drop the oldest, and they hold lachs but no Suppe, so the
            // repeat neither counted twice nor moved to the front.
            foreach (var term in new[] { "suppe", "lachs", "Suppe", "pilze", "reis", "mousse", "poulet" })
            {
                root.RecipeSearchViewInput = term;
                root.RecipeSearchAddRecentylSearchedTermCommand.Execute(null);
            }

            await TestApp.Until(() => RecentTerms(search).SequenceEqual(new[] { "poulet", "mousse", "reis", "pilze", "lachs" }));

            // With the bar emptied, a tap on a recent term searches it again.
            root.RecipeSearchViewInput = string.Empty;
            // Index 1 is the second newest term, "mousse".
            var mousse = search.SearchOverlayRecordsViewItems[0].Items[1];
            mousse.ViewItemClickedCommand.Execute(mousse);
            // "mousse" matches only recipe 100105, so a re-run search shows exactly that id.
            await TestApp.Until(() => Ids(search.SearchResultItems).SequenceEqual(new[] { "100105" }));
        }

        [Fact]
        public async Task TrendingCategoryOpensItsResultsTitledWithTheirCount()
        {
            var (root, search) = await OpenSearchTab();
            var (category, results) = await TapFirstTrendingCategory(root, search);

            Assert.Equal("Fisch", category.Title);
            // The results title is the count followed by the localized word for recipes, e.g. "1 "
            // plus CommonRecipes for the single fish recipe.
            await TestApp.Until(() => results.Title == "1 " + NMResources.GetString("CommonRecipes"));
            Assert.Equal(new[] { "100104" }, Ids(results.SearchResultItems));
            // The results screen has a back button instead of the search bar.
            Assert.False(root.IsRecipeSearchVisible);
            results.CloseCommand.Execute(null);
            // Closing the results brings the search bar back.
            Assert.True(root.IsRecipeSearchVisible);
        }

        [Fact]
        public async Task ResultsLoadTheNextPageOnlyWhenScrolledNearTheEndOfTheLoadedOne()
        {
            // 36 fish recipes: more than the app's page of 30.
            var recipes = TestApp.Backend.Services.GetRequiredService<Data>().Recipes;
            // Clones recipe 100104 35 times and gives the clones ids 900001 to 900035, so 36
            // recipes share its category.
            var added = Enumerable.Range(1, 35).Select(i => (JObject)recipes.First(r => (string)r["id"] == "100104").DeepClone()).ToList();
            for (var i = 0; i < added.Count; i++)
            {
                added[i]["id"] = (900001 + i).ToString();
                recipes.Add(added[i]);
            }
            // The finally block removes the clones even when an assertion fails, so later tests
            // see the backend's data without them.
            try
            {
                var (root, search) = await OpenSearchTab();
                var (_, results) = await TapFirstTrendingCategory(root, search);
                await TestApp.Until(() => results.Title == "36 " + NMResources.GetString("CommonRecipes"));
                // Only the first page, 30 items, is loaded at first.
                Assert.Equal(30, Ids(results.SearchResultItems).Count());

                // With 15 as the argument no request starts; IsSubsequentSearchInProgress is
                // checked at once and stays false.
                results.ShowSubsequentSearchResultsCommand.Execute(15);
                Assert.False(results.IsSubsequentSearchInProgress);
                // A list view learns of the new page from the collection's Add events.
                var inserted = new List<object>();
                // Subscribed only after the call that loads nothing, so just the next page's Add
                // events are recorded.
                results.SearchResultItems.CollectionChanged += (sender, e) =>
                {
                    if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                        inserted.AddRange(e.NewItems.Cast<object>());
                };
                // With 25, near the end of the 30 loaded items, the remaining 6 recipes are
                // fetched.
                results.ShowSubsequentSearchResultsCommand.Execute(25);
                await TestApp.Until(() => !results.IsSubsequentSearchInProgress);
                // 36 distinct ids and 36 items together show the new page added no duplicates.
                Assert.Equal(36, Ids(results.SearchResultItems).Distinct().Count());
                Assert.Equal(36, results.SearchResultItems.Count);
                // The Add events carry exactly items 31 to 36, in the order they stand in the
                // list.
                Assert.Equal(results.SearchResultItems.Skip(30), inserted.OfType<RecipeSearchViewItem>());
            }
            finally
            {
                foreach (var recipe in added)
                    recipes.Remove(recipe);
            }
        }

        [Fact]
        public async Task CategoryAndTimeChipsRefilterTheResultsOnline()
        {
            var (_, search) = await OpenSearchTab();

            // The main-dish chip narrows the list to four recipes; the 40-minute chip then narrows
            // those to three, so selected chips combine.
            Tap(Chip(search, c => c == Categories.MainDish));
            await TestApp.Until(() => Ids(search.SearchResultItems).SequenceEqual(new[] { "100102", "100103", "100104", "100106" }));
            Tap(Chip(search, c => (c as RecipeFilterCookingTime)?.MaxMinutes == 40));
            await TestApp.Until(() => Ids(search.SearchResultItems).SequenceEqual(new[] { "100103", "100104", "100106" }));
            Assert.Equal(NMResources.GetString("CommonFilter"), search.FilterWidgetTitle);
        }

        [Fact]
        public async Task ChipsOnCategoryResultsNarrowTheCategoryAndRetitleTheCount()
        {
            var (root, search) = await OpenSearchTab();
            var (_, results) = await TapFirstTrendingCategory(root, search);
            await TestApp.Until(() => results.Title == "1 " + NMResources.GetString("CommonRecipes"));

            // The only fish recipe is no dessert.
            Tap(Chip(results, c => c == Categories.Dessert));
            // The count in the title follows the chip: a dessert chip on the fish category leaves
            // 0.
            await TestApp.Until(() => results.Title == "0 " + NMResources.GetString("CommonRecipes"));
            Assert.Empty(results.SearchResultItems);
            Assert.True(results.ShouldShowFilterYieldsNoResultsInformation);
        }

        [Fact]
        public async Task TimeChipsAreSingleChoiceAndAtMostEightChipsAreSelected()
        {
            var (_, search) = await OpenSearchTab();
            // Each chip is found by the MaxMinutes of its RecipeFilterCookingTime context; other
            // contexts give null and do not match.
            var upTo40 = Chip(search, c => (c as RecipeFilterCookingTime)?.MaxMinutes == 40);
            var upTo20 = Chip(search, c => (c as RecipeFilterCookingTime)?.MaxMinutes == 20);

            Tap(upTo40);
            // Tapping the 20-minute chip deselects the 40-minute one, so only one time chip is
            // ever selected.
            Tap(upTo20);
            Assert.False(upTo40.IsSelected);
            Assert.Equal(new[] { upTo20 }, search.SelectedFilters);
            // No recipe of the backend is ready within 20 minutes.
            await TestApp.Until(() => search.ShouldShowFilterYieldsNoResultsInformation);

            // Taps every chip of the first category; with the time chip already selected, eight
            // selections is the cap, so the last dish chip is refused.
            foreach (var dish in search.FilterCategoryViewItems[0].Items)
                Tap(dish);
            Assert.Equal(8, search.SelectedFilters.Count);
            Assert.DoesNotContain(search.FilterCategoryViewItems[0].Items.Last(), search.SelectedFilters);
            Assert.False(search.FilterCategoryViewItems[0].Items.Last().IsSelected);
        }

        [Fact]
        public async Task AGlutenFreeOnlySubscriberFindsOnlyGlutenFreeRecipesOnceLoggedIn()
        {
            var (_, search) = await OpenSearchTab();
            // A new address each run keeps the added user apart from users added by other tests.
            var email = System.Guid.NewGuid().ToString("N") + "@example.test";
            // The last argument gives this user only the gluten-free subscription.
            TestApp.Users.AddUser(email, "secret12", "Gina", "Frei", "Glutenfrei leben");

            // Logs in through the service rather than the UI; the open search tab reloads on its
            // own, which the wait below observes.
            await Mvx.Resolve<IAuthenticationProcessService>().AuthenticateUser(email, "secret12");
            await TestApp.Until(() => Ids(search.SearchResultItems).SequenceEqual(new[] { "100101", "100102", "100104", "100105" }));
        }

        [Fact]
        public async Task TrendingCategoriesAndTheirResultsFollowTheSelectedLanguage()
        {
            var (root, _) = await OpenSearchTab();
            var languages = Mvx.Resolve<ILanguageProcessService>();
            // After selecting French the tab is opened again, so a new search view model is taken
            // from the presenter.
            await languages.SelectLanguage((await languages.GetLanguages()).Single(l => l.Code == LanguageCode.Fr));

            root.ShowRecipeSearchViewModelCommand.Execute(null);
            var search = (RecipeSearchViewModel)TestApp.Presenter.CurrentViewModel;
            var (category, results) = await TapFirstTrendingCategory(root, search);

            Assert.Equal("Poisson", category.Title);
            // The results title and the recipe name now come in French.
            await TestApp.Until(() => results.Title == "1 recettes");
            Assert.Equal("Saumon, pommes de terre et sauce à l'aneth", TestApp.Recipes(results.SearchResultItems).Single().DisplayName);
        }
    }
}
