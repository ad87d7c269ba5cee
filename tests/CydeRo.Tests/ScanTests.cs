/*
 * Drives the recipe scanner screen end to end by feeding it hand-built recognition events instead
 * of camera input. Section and Recognition subclass the SDK's Java-bound types without a Java peer
 * and override only the members the app reads, so PageWith can build one recognized page carrying
 * chosen recipe oids. OpenScanner launches the activity, waits for the main looper to pass its
 * start, and fetches the private scanner view by reflection so a test can call its listener as the
 * SDK would. The tests then check the listed recipes, saving as favourites, opening details,
 * repeated pages and removal.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Com.Fenlaria.Reader.Livescanner.Sdk;
using Com.Fenlaria.Reader.Livescanner.Search;
using CydeRo.Core;
using CydeRo.UI.Droid;
using Xunit;

namespace CydeRo.Tests
{
    public class ScanTests
    {
        /// <summary>A section of a recognition result, holding its items as the SDK's would.</summary>
        private class Section : SearchResultSection
        {
            /// <summary>
            /// The SDK hands items out as a Java linked list, so the fake keeps one and fills it
            /// once in the constructor.
            /// </summary>
            private readonly Java.Util.LinkedList _items = new Java.Util.LinkedList();

            /// <summary>
            /// IntPtr.Zero with DoNotTransfer makes a managed object with no Java peer behind it;
            /// only the overridden Items is backed by managed data.
            /// </summary>
            public Section(params SearchResultItem[] items) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                foreach (var item in items)
                    _items.Add(item);
            }

            public override Java.Util.LinkedList Items => _items;
        }

        /// <summary>The event the SDK raises for a recognized page.</summary>
        private class Recognition : KEvent
        {
            private readonly Search _search;

            /// <summary>
            /// Same peerless construction as Section; only Search is overridden and returns the
            /// object passed in.
            /// </summary>
            public Recognition(Search search) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                _search = search;
            }

            public override Search Search => _search;
        }

        /// <summary>A recognition of a printed page that names the given recipe oids.</summary>
        private static Recognition PageWith(params int[] oids)
        {
            // One item per page; each oid is wrapped in Java.Lang.Integer because Oids is a Java
            // collection, so PageWith(100103, 100101) yields one section holding one item with two
            // oids.
            var item = new SearchResultItem { ItemUuid = "page-1", Title = "Seite 12" };
            foreach (var oid in oids)
                item.Oids.Add(new Java.Lang.Integer(oid));
            var sections = new Java.Util.LinkedList();
            sections.Add(new Section(item));
            return new Recognition(new Search { Sections = sections });
        }

        /// <summary>
        /// Opens the scanner activity and waits until it is started; returns its view model and the
        /// listener the SDK calls, the scanner view the activity made.
        /// </summary>
        private static async Task<(ScanRecipeViewModel, IKEventListener)> OpenScanner()
        {
            var activity = (ScanRecipeView)ActivityHost.Launch(typeof(ScanRecipeView));
            var started = false;
            // The looper runs posted messages in order, so once this one has run, the work the
            // launch queued before it has run too.
            new Handler(Looper.MainLooper).Post(() => started = true);
            await TestApp.Until(() => started);
            // The field is read by its name; if it is renamed, GetField returns null and the
            // GetValue call throws.
            var scanner = typeof(ScanRecipeView).GetField("_scannerView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity);
            // The scanner view itself is the IKEventListener, so calls on it stand for the SDK's
            // callbacks.
            return (activity.ViewModel, (IKEventListener)scanner);
        }

        [Fact]
        public async Task ARecognizedPageListsItsRecipeAndSavingFavouritesItAndOpensItsDetails()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var user = await TestApp.LogIn();
            var (scan, scanner) = await OpenScanner();

            // Called directly, as the SDK would call it on recognizing a page.
            scanner.OnImageRecognized(PageWith(100103));
            // The view model fills its list asynchronously, so the count is polled rather than
            // asserted at once.
            await TestApp.Until(() => scan.ViewItems.Count == 1);
            Assert.Equal("100103", scan.ViewItems[0].RecipeId);
            Assert.True(scan.HasContent);

            scan.SaveAndCloseCommand.Execute(null);
            // The favourite may land in any of the user's lists, so every list's favourites are
            // searched for the key.
            await TestApp.Until(() => TestApp.Users.Lists(user.Id).SelectMany(TestApp.Users.Favorites).Any(f => f.Key == "100103"));
            // Saving also navigates; the wait ends once the details screen is current and its
            // title has loaded.
            await TestApp.Until(() => TestApp.Presenter.CurrentViewModel is RecipeDetailsViewModel d && d.Title != string.Empty);
            Assert.Equal("Spaghetti mit Zucchini-Pesto", ((RecipeDetailsViewModel)TestApp.Presenter.CurrentViewModel).Title);
        }

        [Fact]
        public async Task APageSeenAgainAddsOnlyItsNewRecipesAndRemovingThemAllEmptiesTheList()
        {
            await TestApp.Start();
            await TestApp.CloseWhatsNew();
            var (scan, scanner) = await OpenScanner();

            scanner.OnImageRecognized(PageWith(100103));
            await TestApp.Until(() => scan.ViewItems.Count == 1);
            // The second page repeats 100103 and adds 100101: a count of 2 rather than 3 shows the
            // repeat was not added again, and the asserted order puts 100101 before 100103.
            scanner.OnImageRecognized(PageWith(100103, 100101));
            await TestApp.Until(() => scan.ViewItems.Count == 2);
            Assert.Equal(new[] { "100101", "100103" }, scan.ViewItems.Select(i => i.RecipeId));

            // ToList takes a copy because each RemoveCommand changes ViewItems while the loop
            // runs.
            foreach (var item in scan.ViewItems.ToList())
                item.RemoveCommand.Execute(item);
            // Asserted without waiting, so removal takes effect synchronously.
            Assert.Empty(scan.ViewItems);
            Assert.False(scan.HasContent);
        }
    }
}
