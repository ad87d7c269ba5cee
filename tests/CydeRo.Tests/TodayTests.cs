/*
 * Starts the app without logging in, waits for real recipes on the Today screen, opens one and
 * checks that its details show the same name.
 */
using System.Linq;
using System.Threading.Tasks;
using CydeRo.Core;
using Xunit;

namespace CydeRo.Tests
{
    public class TodayTests
    {
        [Fact]
        public async Task TodayListsTheBackendsRecipesAndOpensTheDetailsOfOne()
        {
            await TestApp.Start();
            var today = await TestApp.Shown<TodayViewModel>();
            await TestApp.Until(() => TestApp.Recipes(today.SectionedViewItems).Any(i => !i.IsInterim));

            var recipe = TestApp.Recipes(today.SectionedViewItems).First(i => !i.IsInterim);
            // Recipe ids served by the backend begin with 1001.
            Assert.StartsWith("1001", recipe.RecipeId);
            today.ItemClickCommand.Execute(recipe);

            var details = await TestApp.Shown<RecipeDetailsViewModel>();
            // The details load after the screen is shown, so wait until a title appears.
            await TestApp.Until(() => details.Title != string.Empty);
            Assert.Equal(recipe.DisplayName, details.Title);
        }
    }
}
