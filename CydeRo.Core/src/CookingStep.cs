/*
 * A Json.NET model for one cooking step: a title plus lists of ingredients, instructions and
 * images, each read from the JSON key named on it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class CookingStep
    {
        public CookingStep()
        {
        }

        [JsonProperty(PropertyName = "Titel")]
        public string Title { get; set; }

        /// <summary>
        /// None of the lists has an initializer, so each one stays null when its key is missing
        /// from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "Zutaten")]
        public IList<Ingredient> Ingredients { get; set; }

        [JsonProperty(PropertyName = "Anleitungen")]
        public IList<CookingStepInstruction> Instructions { get; set; }

        [JsonProperty(PropertyName = "Bilder")]
        public IList<RecipeImage> Images { get; set; }
    }
}
