/*
 * A Json.NET model for a full recipe. It combines a header, time entries, two lists of hints,
 * categories, images, sub-recipes and nutrition facts, each read from its German JSON key.
 * Sub-recipes in turn hold the steps, ingredients and instructions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class RecipeDetails
    {
        public RecipeDetails()
        {
        }

        [JsonProperty(PropertyName = "RezeptKopf")]
        public RecipeHeader RecipeHeader { get; set; }

        [JsonProperty(PropertyName = "Zeiten")]
        public IList<CookingTime> CookingTimes { get; set; }

        /// <summary>
        /// General hints and per-recipe hints share the CookingHint type but come from two
        /// different keys, so the two lists stay separate.
        /// </summary>
        [JsonProperty(PropertyName = "AllgHinweise")]
        public IList<CookingHint> CommonHints { get; set; }

        [JsonProperty(PropertyName = "Hinweise")]
        public IList<CookingHint> Hints { get; set; }

        [JsonProperty(PropertyName = "Kategorisierungen")]
        public IList<RecipeCategory> Categories { get; set; }

        [JsonProperty(PropertyName = "Bilder")]
        public IList<RecipeImage> RecipeImages { get; set; }

        [JsonProperty(PropertyName = "SubRezepte")]
        public IList<SubRecipe> SubRecipes { get; set; }

        [JsonProperty(PropertyName = "Naehrwerte")]
        public IList<NutritionFact> NutritionFacts { get; set; }

        /// <summary>
        /// Notes has no JsonProperty attribute, so Json.NET binds it under its own name "Notes"
        /// rather than a German key like the other properties.
        /// </summary>
        public Notes Notes { get; set; }
    }
}
