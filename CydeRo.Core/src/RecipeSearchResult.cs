/*
 * A Json.NET model for one page of recipe search results. HasMore and Count come straight from the
 * JSON; Count is not computed from the Recipes list, so the two can differ.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class RecipeSearchResult
    {
        [JsonProperty(PropertyName = "recipes")]
        public IList<Recipe> Recipes { get; set; }

        [JsonProperty(PropertyName = "more")]
        public bool HasMore { get; set; }

        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }
    }
}
