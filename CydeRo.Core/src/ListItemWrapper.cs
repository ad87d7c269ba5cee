/*
 * JSON envelope that maps the order, type and info keys onto an item with a ListItem payload.
 */
using Newtonsoft.Json;

namespace CydeRo.Core {
    public class ListItemWrapper {

        [JsonProperty(PropertyName = "order")]
        public int Order { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "info")]
        public ListItem ListItem { get; set; }

        /// <summary>
        /// Wraps a Recipe, which is a ListItem since the assignment compiles, using Order 1 and
        /// Type "Recipe".
        /// </summary>
        public static ListItemWrapper CreateRecipeListItemWrapper(Recipe recipe) {
            return new ListItemWrapper {
                Order = 1,
                Type = "Recipe",
                ListItem = recipe
            };
        }
    }
}
