// Stand-in for the app's recipe backend: the made-up recipes and screens of data.json, shaped as the app's models read them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CydeRo.Backend
{
    public class Data
    {
        public const int GlutenfreeCategoryOid = 2650061;
        private const int VegetarianCategoryOid = 2650064;
        private const int VeganCategoryOid = 2650063;

        private readonly JObject _root;

        public Data(string path)
        {
            _root = JObject.Parse(File.ReadAllText(path));
            Recipes = _root["recipes"].Children<JObject>().ToList();
        }

        public IList<JObject> Recipes { get; }

        public IEnumerable<string> Channels => _root["channels"].Values<string>();

        /// <summary>The version block served by /Version; a test may change it in-process.</summary>
        public JObject Version => (JObject)_root["version"];

        public JObject FindRecipe(string oid) => Recipes.FirstOrDefault(r => (string)r["id"] == oid);

        public JObject FindScreen(long oid) => _root["screens"].Children<JObject>().FirstOrDefault(s => (long)s["screenOID"] == oid);

        public JObject FindItemList(long number) => _root["screens"].SelectTokens("$..itemList").Cast<JObject>().FirstOrDefault(l => (long)l["number"] == number);

        public static IList<int> Categories(JObject recipe) => recipe["categories"].Values<int>().ToList();

        /// <summary>Minutes: the active ones, or all of them when total is asked for.</summary>
        public static int Minutes(JObject recipe, bool total) =>
            recipe["Zeiten"].Where(t => total || (bool)t["Aktiv"]).Sum(t => (int)t["Wert"]);

        /// <summary>Language "de" or "fr" from the app's "De"/"de"/"Fr"/"fr"; anything else reads as German.</summary>
        public static string Lang(string languageCode) =>
            string.Equals(languageCode, "fr", StringComparison.OrdinalIgnoreCase) ? "fr" : "de";

        /// <summary>A copy of the token with every {"de":…,"fr":…} object replaced by the text of the language.</summary>
        public static JToken Localize(JToken token, string lang)
        {
            if (token is JObject obj)
            {
                var names = obj.Properties().Select(p => p.Name).OrderBy(n => n).ToList();
                if (names.SequenceEqual(new[] { "de", "fr" }))
                {
                    return obj[lang].DeepClone();
                }
                return new JObject(obj.Properties().Select(p => new JProperty(p.Name, Localize(p.Value, lang))));
            }
            if (token is JArray array)
            {
                return new JArray(array.Select(t => Localize(t, lang)));
            }
            return token.DeepClone();
        }

        /// <summary>The list item shape (Recipe): detailsActive as decided for the caller.</summary>
        public static JObject RecipeItem(JObject recipe, string lang, bool detailsActive)
        {
            var categories = Categories(recipe);
            return new JObject
            {
                ["id"] = recipe["id"],
                ["title"] = Localize(recipe["title"], lang),
                ["shortDescription"] = Localize(recipe["shortDescription"], lang),
                ["bilder"] = recipe["bilder"].DeepClone(),
                ["detailsActive"] = detailsActive,
                ["detailsHint"] = Localize(recipe["detailsHint"], lang),
                ["time"] = Minutes(recipe, false),
                ["fullTime"] = Minutes(recipe, true),
                ["vegetarianRecipe"] = categories.Contains(VegetarianCategoryOid) || categories.Contains(VeganCategoryOid),
            };
        }

        /// <summary>The RecipeDetails shape (RezeptKopf, Zeiten, ..., Naehrwerte).</summary>
        public JObject RecipeDetails(JObject recipe, string lang)
        {
            var nutrition = recipe["nutrition"].Values<int>().ToList();
            var nutrients = _root["nutrients"].Children<JObject>().Select((n, i) =>
            {
                var fact = (JObject)Localize(n, lang);
                fact["Wert_1"] = i < nutrition.Count ? nutrition[i] : 0;
                return fact;
            });
            return new JObject
            {
                ["RezeptKopf"] = new JObject
                {
                    ["OID"] = int.Parse((string)recipe["id"]),
                    ["RezeptID"] = recipe["id"],
                    ["Titel"] = Localize(recipe["title"], lang),
                    ["Menge_1"] = recipe["persons"],
                    ["Menge_1_Einheit"] = Localize(recipe["unit"], lang),
                    ["Naehrwert_Relation"] = Localize(recipe["per"], lang),
                },
                ["Zeiten"] = recipe["Zeiten"].DeepClone(),
                ["AllgHinweise"] = Localize(recipe["AllgHinweise"] ?? new JArray(), lang),
                ["Hinweise"] = Localize(recipe["Hinweise"], lang),
                ["Kategorisierungen"] = new JArray(Categories(recipe).Select(c => new JObject { ["KatOID"] = c })),
                ["Bilder"] = recipe["bilder"].DeepClone(),
                ["SubRezepte"] = Localize(recipe["SubRezepte"], lang),
                ["Naehrwerte"] = new JArray(nutrients),
            };
        }

        /// <summary>The words a text search looks through: title, short description and ingredient names.</summary>
        public static string SearchText(JObject recipe, string lang) =>
            string.Join(" ", new[] { recipe["title"], recipe["shortDescription"] }
                .Concat(recipe.SelectTokens("SubRezepte[*].Schritte[*].Zutaten[*].Zutat"))
                .Select(t => (string)Localize(t, lang)));
    }
}
