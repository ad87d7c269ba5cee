/*
 * A Json.NET model for one sub-recipe: its title, its own hints, and its cooking steps, each read
 * from a German JSON key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class SubRecipe
    {
        public SubRecipe()
        {
        }

        /// <summary>
        /// A boolean read from "FlagTitel_Rezept". Nothing here picks a title based on it; callers
        /// decide which title to show.
        /// </summary>
        [JsonProperty(PropertyName = "FlagTitel_Rezept")]
        public bool ShouldUseRecipeTitle { get; set; }

        [JsonProperty(PropertyName = "Titel")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "Hinweise")]
        public IList<CookingHint> SubRecipeHints { get; set; }

        [JsonProperty(PropertyName = "Schritte")]
        public IList<CookingStep> CookingSteps { get; set; }
    }
}
