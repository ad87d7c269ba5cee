/*
 * A Json.NET model that holds only the integer category id from the key "KatOID".
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class RecipeCategory
    {
        public RecipeCategory()
        {
        }

        [JsonProperty(PropertyName = "KatOID")]
        public int Id { get; set; }
    }
}
