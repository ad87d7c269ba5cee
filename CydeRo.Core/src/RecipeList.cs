/*
 * Titled list of recipes whose properties map to the JSON fields named in the attributes, with a
 * factory for an empty placeholder list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class RecipeList
    {
        [JsonProperty(PropertyName = "number")]
        public long Oid { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "shortDescription")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "recipes")]
        public IList<Recipe> Recipes { get; set; }

        /// <summary>
        /// The placeholder has Oid -1, a single-space title, an empty description and an empty,
        /// non-null recipe list.
        /// </summary>
        public static RecipeList CreateInterimRecipeList()
        {
            return new RecipeList
            {
                Oid = -1,
                Title = " ",
                Description = string.Empty,
                Recipes = new List<Recipe>()
            };
        }
    }
}
