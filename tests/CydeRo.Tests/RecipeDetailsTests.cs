/*
 * Opens recipe details from the Today screen of the running app and checks what the backend's
 * recipes turn into. This covers the unlocked, login or subscription sub view model chosen for the
 * recipe and user, scaled ingredient amounts, notes, similar recipes and cooking mode, including
 * paging by knocks fed to the accelerometer service. OpenFromToday is the common entry, and Items
 * reads the details' second section, where the tests find ingredients, steps, nutrition, notes and
 * similar recipes. Recipe 100101 serves as free and 100102 as paid. One test edits the backend's
 * shared recipe data and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.Runtime;
using CydeRo.Backend;
using CydeRo.Core;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using QuasaDex.Resources.Core;
using Xunit;

namespace CydeRo.Tests
{
    public class RecipeDetailsTests
    {
        /// <summary>Taps the recipe on Today and waits for its details and their sub view model.</summary>
        internal static async Task<RecipeDetailsViewModel> OpenFromToday(string id)
        {
            var today = await TestApp.Shown<TodayViewModel>();
            // Waits until the item for the id is present and no longer interim before clicking it.
            await TestApp.Until(() => TestApp.Recipes(today.SectionedViewItems).Any(i => i.RecipeId == id && !i.IsInterim));
            today.ItemClickCommand.Execute(TestApp.Recipes(today.SectionedViewItems).First(i => i.RecipeId == id));
            // The sub view model type is set after the details are shown, so waiting for the
            // screen alone would let the asserts read a null type.
            await TestApp.Until(() => TestApp.Presenter.CurrentViewModel is RecipeDetailsViewModel d && d.SubViewModelType != null);
            return (RecipeDetailsViewModel)TestApp.Presenter.CurrentViewModel;
        }

        /// <summary>
        /// Section 1 holds the content items. The First and Single calls of the callers throw if an
        /// expected item is missing there.
        /// </summary>
        private static IList<ViewItem> Items(RecipeDetailsViewModel details) => details.ViewItems[1].Items;

        /// <summary>
        /// Matches by name prefix, so "Tomaten" finds an ingredient whose name begins with it. The
        /// first match wins.
        /// </summary>
        private static string Amount(RecipeDetailsViewModel details, string ingredient) =>
            Items(details).OfType<RecipeDetailsIngredientsViewItem>().First(i => i.IngredientName.StartsWith(ingredient)).IngredientAmountDisplayString;

        [Fact]
        public async Task AFreeRecipeShowsItsIngredientsAndStepsFromTheBackend()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100101");

            Assert.Equal(typeof(RecipeDetailsUnlockedSubViewModel), details.SubViewModelType);
            Assert.Equal("Tomatensuppe mit Basilikum", details.Title);
            // These amounts are for the recipe's four persons, the count the person-amount test
            // finds before any change.
            Assert.Equal("1 EL", Amount(details, "Olivenöl"));
            Assert.Equal("800 g", Amount(details, "Tomaten"));
            Assert.Contains(Items(details).OfType<RecipeDetailsCookingStepOnlyTextViewItem>(), s => s.Description == "Pürieren, mit Basilikum anrichten.");
            Assert.True(details.CanOpenCookingMode);
            var nutrition = Items(details).OfType<RecipeDetailsNutritionalValueViewItem>().Single();
            // The four strings are compared in the order kcal, fat, carbohydrates, protein.
            Assert.Equal(new[] { "160 kcal", "6 g", "20 g", "4 g" },
                new[] { nutrition.KcalDisplayString, nutrition.FatDisplayString, nutrition.CarbohydratesDisplayString, nutrition.ProteinDisplayString });
        }

        [Fact]
        public async Task APaidRecipeAsksALoggedOutUserToLogInAndALoggedInOneToSubscribe()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100102");
            // Logged out, the paid recipe shows the login sub view model with its help button and
            // no cooking mode.
            Assert.Equal(typeof(RecipeDetailsLoginSubViewModel), details.SubViewModelType);
            Assert.True(details.ShouldShowLoginHelpButton);
            Assert.False(details.CanOpenCookingMode);
            // The details are closed so that the next OpenFromToday starts again from Today and
            // opens a fresh details screen after the login.
            details.CloseViewModelCommand.Execute(null);

            // LogIn without a subscription gives a plain user, who is asked to subscribe instead
            // of to log in.
            await TestApp.LogIn();
            details = await OpenFromToday("100102");
            Assert.Equal(typeof(RecipeDetailsSubscriptionSubViewModel), details.SubViewModelType);
            Assert.False(details.ShouldShowLoginHelpButton);
        }

        [Fact]
        public async Task APremiumUserGetsThePaidRecipeUnlocked()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            // Logs in with the Journal CyvaVio subscription, which AccountTests shows is reported
            // as Premium.
            await TestApp.LogIn("Journal CyvaVio");
            var details = await OpenFromToday("100102");

            Assert.Equal(typeof(RecipeDetailsUnlockedSubViewModel), details.SubViewModelType);
            Assert.NotEmpty(Items(details).OfType<RecipeDetailsIngredientsViewItem>());
        }

        [Fact]
        public async Task LoggingInAsPremiumUserOnThePaidRecipeUnlocksItAndHidesTheLoginHelp()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100102");
            Assert.True(details.ShouldShowLoginHelpButton);

            await TestApp.LogIn("Journal CyvaVio");
            // The details that are already open switch to unlocked after the login, without being
            // reopened.
            await TestApp.Until(() => details.SubViewModelType == typeof(RecipeDetailsUnlockedSubViewModel));
            Assert.False(details.ShouldShowLoginHelpButton);
        }

        [Fact]
        public async Task ChangingThePersonAmountAsksOnceThenScalesTheAmountsDownToOnePerson()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100101");
            var persons = Items(details).OfType<RecipeDetailsPersonAmountConfigurationViewItem>().Single();

            persons.IncreaseButtonClickedCommand.Execute(null);
            var alert = await TestApp.Alert();
            Assert.Equal(NMResources.GetString("RecipeDetailsChangePersonAmountAlertTitle"), alert.Title);
            // Answering with the negative button keeps four persons, and the next increase is not
            // asked about again.
            alert.Click(DialogButtonType.Negative);
            await TestApp.Until(() => Dialog.Shown == null);
            Assert.Equal(4, persons.PersonAmount);

            persons.IncreaseButtonClickedCommand.Execute(null);
            await TestApp.Until(() => persons.PersonAmount == 5);
            Assert.Null(Dialog.Shown);
            // Scaling is linear from four persons: 1 EL × 5/4 = 1.25 EL and 800 g × 5/4 = 1000 g.
            Assert.Equal("1.25 EL", Amount(details, "Olivenöl"));
            Assert.Equal("1000 g", Amount(details, "Tomaten"));

            // Each press awaits its amount before the next one, which matters because the lambda
            // reads the loop variable shared by all iterations.
            for (var expected = 4; expected >= 1; expected--)
            {
                persons.DecreaseButtonClickedCommand.Execute(null);
                await TestApp.Until(() => persons.PersonAmount == expected);
            }
            // One person is the lower bound, so decrease is disabled there, and the oil is 1 EL ×
            // 1/4 = 0.25 EL.
            Assert.False(persons.DecreaseButtonClickedCommand.CanExecute(null));
            Assert.Equal("0.25 EL", Amount(details, "Olivenöl"));

            // Back at two persons, the decrease button is told to enable itself again.
            var decreaseRefreshed = false;
            // The handler is attached only after the lower bound is reached, so only the step from
            // one to two persons can set the flag.
            persons.DecreaseButtonClickedCommand.CanExecuteChanged += (sender, e) => decreaseRefreshed = true;
            persons.IncreaseButtonClickedCommand.Execute(null);
            await TestApp.Until(() => decreaseRefreshed);
            Assert.True(persons.DecreaseButtonClickedCommand.CanExecute(null));
        }

        [Fact]
        public async Task NotesAreReadFromTheBackendAndSavedOrRemovedThere()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var user = await TestApp.LogIn();
            // The note is put in the backend before the details open, so it has to come from
            // there.
            TestApp.Users.SetNote(user.Id, "100101", "Mehr Basilikum");
            var details = await OpenFromToday("100101");
            var notes = Items(details).OfType<RecipeDetailsNotesViewItem>().Single();
            Assert.Equal("Mehr Basilikum", notes.Notes);

            // SaveNotesCommand takes the text as its parameter and writes it to the backend.
            details.SaveNotesCommand.Execute("Mit Rahm servieren");
            await TestApp.Until(() => TestApp.Users.Note(user.Id, "100101") == "Mit Rahm servieren");

            // An empty text removes the note, after which the backend has none for the recipe.
            details.SaveNotesCommand.Execute("");
            await TestApp.Until(() => TestApp.Users.Note(user.Id, "100101") == null);
        }

        [Fact]
        public async Task SimilarRecipesComeInQuadContainersAndATapOpensTheirDetails()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100101");
            // Similar recipes arrive after the rest of the details, so their container is awaited.
            await TestApp.Until(() => Items(details).OfType<RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>>().Any());

            var quads = Items(details).OfType<RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>>().Single().Items;
            // There are two quad containers. The first is filled up to its fourth recipe, and the
            // second has an empty second slot without a click command.
            Assert.Equal(2, quads.Count);
            Assert.NotNull(quads[0].FourthRecipe);
            Assert.Null(quads[1].SecondRecipe);
            Assert.Null(quads[1].SecondImageClickCommand);

            // Kept from before the tap so its name can be compared with the title of the details
            // it opens.
            var similar = (RecipeSmallViewItem)quads[1].FirstRecipe;
            quads[1].FirstImageClickCommand.Execute(null);
            // Waits for a different details screen whose title has loaded, because the title
            // starts out empty.
            await TestApp.Until(() => TestApp.Presenter.CurrentViewModel is RecipeDetailsViewModel d && d != details && d.Title != string.Empty);
            Assert.Equal(similar.DisplayName, ((RecipeDetailsViewModel)TestApp.Presenter.CurrentViewModel).Title);
        }

        [Fact]
        public async Task CookingModeShowsAPagePerStepAndASummaryAndSelectsPages()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100101");
            details.OpenCookingModeCommand.Execute(null);
            var cooking = await TestApp.Shown<RecipeCookingModeViewModel>();

            // Two step pages and, last, the summary page.
            Assert.Equal(3, cooking.ViewItems.Count);
            Assert.IsType<RecipeLastCookingStepViewItem>(cooking.ViewItems[2]);
            // A step page lists its ingredients as amount and name, for example "800 g Tomaten".
            Assert.Contains("800 g Tomaten", ((RecipeCookingStepViewItem)cooking.ViewItems[1]).Ingredients);
            Assert.True(cooking.ViewItems[0].IsSelected);
            Assert.True(cooking.ShouldShowHitBySpoonExplanation);

            // Selecting a page updates SelectedPageIndex and the selection of both the page items
            // and the navigation items at once, with nothing awaited.
            cooking.SelectPageIndexCommand.Execute(2);
            Assert.Equal(2, cooking.SelectedPageIndex);
            Assert.True(cooking.ViewItems[2].IsSelected && cooking.NavigationViewItems[2].IsSelected);
            Assert.False(cooking.ViewItems[0].IsSelected || cooking.NavigationViewItems[0].IsSelected);
        }

        [Fact]
        public async Task CookingModeOfARecipeWithoutStepsOpensWithoutPages()
        {
            // Data is the backend's in-memory store, shared with other tests. The sub recipes are
            // cloned first so the finally block can put them back.
            var recipe = TestApp.Backend.Services.GetRequiredService<Data>().FindRecipe("100101");
            var subRecipes = recipe["SubRezepte"].DeepClone();
            // Removing the steps of each sub recipe leaves the recipe with no steps at all.
            foreach (JObject subRecipe in recipe["SubRezepte"])
                subRecipe.Remove("Schritte");
            try
            {
                await TestApp.Start();
                await TestApp.CloseWhatsNew();
                var details = await OpenFromToday("100101");
                details.OpenCookingModeCommand.Execute(null);
                var cooking = await TestApp.Shown<RecipeCookingModeViewModel>();

                // No steps gives no pages, not even the summary page, and an empty title.
                Assert.Empty(cooking.ViewItems);
                Assert.Equal(string.Empty, cooking.Title);
            }
            finally
            {
                recipe["SubRezepte"] = subRecipes;
            }
        }

        /// <summary>An accelerometer reading as the sensor reports it, in m/s².</summary>
        private class Reading : SensorEvent
        {
            /// <summary>
            /// Only x and z are set, with Earth's gravity on z as for a device lying flat.
            /// </summary>
            public Reading(float x) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                Values[0] = x;
                Values[2] = SensorManager.GravityEarth;
            }
        }

        [Fact]
        public async Task KnockingOnTheDevicePagesCookingModeForwardAndBackButTiltingDoesNot()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var details = await OpenFromToday("100101");
            details.OpenCookingModeCommand.Execute(null);
            var cooking = await TestApp.Shown<RecipeCookingModeViewModel>();
            // The accelerometer service is also the sensor listener, so readings are handed to it
            // directly.
            var sensor = (ISensorEventListener)Mvx.Resolve<INMAccelerometerService>();

            // A knock on the left edge, with the device swinging back.
            foreach (var x in new[] { 0f, 9f, -7f, 0f })
                sensor.OnSensorChanged(new Reading(x));
            // The swing from 0 to 9 and back through -7 paged forward by one.
            Assert.Equal(1, cooking.SelectedPageIndex);
            var knock = DateTime.Now;
            // Lets more than 550 ms pass after the knock before the next readings are fed in.
            await TestApp.Until(() => DateTime.Now - knock > TimeSpan.FromMilliseconds(550));

            // Tilting holds the change longer than a knock lasts.
            sensor.OnSensorChanged(new Reading(5f));
            var tilt = DateTime.Now;
            await TestApp.Until(() => DateTime.Now - tilt > TimeSpan.FromMilliseconds(200));
            // The same 5 m/s² is read again after 200 ms, so the change was held and the page
            // stays at 1.
            sensor.OnSensorChanged(new Reading(5f));
            Assert.Equal(1, cooking.SelectedPageIndex);

            // A knock on the right edge.
            foreach (var x in new[] { -9f, 5f })
                sensor.OnSensorChanged(new Reading(x));
            // The swing from -9 to 5 runs the other way and pages back to 0.
            Assert.Equal(0, cooking.SelectedPageIndex);
        }
    }
}
