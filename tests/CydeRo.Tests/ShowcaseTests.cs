/*
 * Checks the Today screen's magazine section: its header button opens the magazine screen, titled
 * "Magazin", listing the backend's magazine recipes in their order.
 */
using System.Linq;
using System.Threading.Tasks;
using CydeRo.Core;
using Xunit;

namespace CydeRo.Tests
{
    public class ShowcaseTests
    {
        [Fact]
        public async Task MagazineButtonListsTheMagazineScreensRecipesUnderItsName()
        {
            await TestApp.Start();
            var today = await TestApp.Shown<TodayViewModel>();
            // Only the magazine header has a button command, so the wait ends once that section is
            // loaded.
            await TestApp.Until(() => today.SectionedViewItems.Any(s => s.Header?.ButtonClickedCommand != null));

            var header = today.SectionedViewItems.Select(s => s.Header).First(h => h?.ButtonClickedCommand != null);
            Assert.Equal("Aus dem Magazin", header.HeaderTitle);
            header.ButtonClickedCommand.Execute(null);

            await TestApp.Shown<NewspaperRecipesHostingViewModel>();
            var magazine = await TestApp.Shown<NewspaperRecipesViewModel>();
            await TestApp.Until(() => TestApp.Recipes(magazine.SectionedViewItems).Any(i => !i.IsInterim));
            Assert.Equal("Magazin", magazine.Title);
            // Ids are compared in display order, not sorted.
            Assert.Equal(new[] { "100104", "100105", "100102", "100106" },
                TestApp.Recipes(magazine.SectionedViewItems).Select(i => i.RecipeId));
        }
    }
}
