/*
 * Tests QuasaDex services outside the app. User preferences and the SQLite database are written to
 * a folder and read back. The data container hands an object over once, the strings service picks
 * its file by language, and two Uri helpers split paths and set query parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MvvmCross.Plugins.File;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Data.Core.UserPreferences;
using QuasaDex.Data.Sqlite;
using QuasaDex.Misc.Core.ExtensionMethods;
using QuasaDex.Resources.Core.I18n;
using SQLite;
using Xunit;

namespace CydeRo.Tests
{
    public class QuasaDexTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test writes to a folder of its own,
        /// kept unique by the GUID, and Dispose removes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "QuasaDexTests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        public class Row : NMDatabaseObject
        {
            [PrimaryKey]
            public string Id { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// Parts is stored through NMJsonHookConverter; the test reads a one-element list back,
            /// and row 2 leaves it unset.
            /// </summary>
            [NMHookConverter(typeof(NMJsonHookConverter))]
            public IList<Part> Parts { get; set; }
        }

        public class Part
        {
            public string FileName { get; set; }
        }

        [Fact]
        public void PreferencesAreReadBackByANewInstance()
        {
            var preferences = new NMUserPreferencesService(new MvxFileStore(_folder));
            preferences.PutBool("b", true);
            preferences.PutInt("i", 7);
            preferences.PutString("s", "text");
            preferences.PutList<string>("l", new List<string> { "x", "y" });
            preferences.PutString("gone", "value");
            preferences.Remove("gone");

            // A second instance over the same folder sees every value, so each Put reaches the
            // files; the removed key reads as null.
            var reread = new NMUserPreferencesService(new MvxFileStore(_folder));
            Assert.True(reread.GetBool("b", false));
            Assert.Equal(7, reread.GetInt("i"));
            Assert.Equal("text", reread.GetString("s"));
            Assert.Equal(new[] { "x", "y" }, reread.GetList<string>("l"));
            Assert.Null(reread.GetString("gone"));
            // Missing keys give the passed default for ints and null for strings and lists.
            Assert.Equal(-1, reread.GetInt("missing", -1));
            Assert.Null(reread.GetList<string>("missing"));
        }

        [Fact]
        public void DatabaseKeepsRowsWithTheirJsonHookedColumn()
        {
            var database = new NMDatabaseService(new MvxFileStore(_folder));
            database.InitializeTable<Row>();
            database.InsertOrReplaceAll(new[]
            {
                new Row { Id = "1", Name = "one", Parts = new List<Part> { new Part { FileName = "a.jpg" } } },
                new Row { Id = "2", Name = "two" }
            });
            // The primary key matches, so the earlier row 2 is replaced rather than duplicated.
            database.InsertOrReplace(new Row { Id = "2", Name = "two again" });

            var row = database.Get<Row>("1");
            Assert.Equal("a.jpg", Assert.Single(row.Parts).FileName);
            Assert.Equal("two again", database.GetAll<Row>(r => r.Id == "2")[0].Name);
            Assert.Null(database.Get<Row>("3"));

            database.Delete<Row>("1");
            // Of the two rows, deleting row 1 leaves one; after WipeDatabase, GetAll returns an
            // empty list.
            Assert.Equal(1, database.GetRowCount<Row>());
            database.WipeDatabase();
            Assert.Empty(database.GetAll<Row>());
        }

        [Fact]
        public void DataContainerHandsTheDataOverOnce()
        {
            var container = new NMDataContainerService();
            var data = new Part();
            var key = container.SaveData(data);

            // A read as the wrong type fails without using up the data, since the right type then
            // succeeds; once taken with true as second argument, the key gives nothing, even as
            // object.
            Assert.False(container.TryGetData(key, true, out string _));
            Assert.True(container.TryGetData(key, true, out Part taken));
            Assert.Same(data, taken);
            Assert.False(container.TryGetData(key, true, out object _));
        }

        [Fact]
        public void StringsComeFromTheFileOfThePreferredLanguage()
        {
            // The files ship inside CydeRo.Core, which must be loaded to be searched.
            Assert.NotNull(typeof(CydeRo.Core.App).Assembly);
            // The same instance answers from the German file for de and from the French one after
            // switching to fr; an unknown key comes back as itself.
            var strings = new NMStringsService(null) { PreferredLanguage = "de" };
            Assert.Equal("Abbrechen", strings.GetString("CommonCancel"));

            strings.PreferredLanguage = "fr";
            Assert.Equal("Annuler", strings.GetString("CommonCancel"));
            Assert.Equal("NoSuchKey", strings.GetString("NoSuchKey"));
            // The colour is compared as a signed int, and unchecked lets the hex literal above
            // int.MaxValue be cast.
            Assert.Equal(unchecked((int)0xFFE5007E), strings.GetColor("pink").ARGB);
        }

        [Fact]
        public void UriHelpersSplitThePathAndSetQueryParameters()
        {
            Assert.Equal(new[] { "ulink", "recipe", "12" }, new Uri("https://example.com/ulink/recipe/12").GetPaths());

            var uri = new Uri("https://example.com/list?id=1&lang=de").AddOrReplaceQueryParameter("id", "a b");
            // The existing id is dropped and appended again after lang, with its space encoded as
            // %20.
            Assert.Equal("https://example.com/list?lang=de&id=a%20b", uri.AbsoluteUri);
        }
    }
}
