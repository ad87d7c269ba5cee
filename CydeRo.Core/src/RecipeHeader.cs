/*
 * A Json.NET model for a recipe header: an integer OID, a string recipe id, a title, an amount
 * with its unit, and a text naming what the nutrition values refer to.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class RecipeHeader
    {
        public RecipeHeader()
        {
        }

        [JsonProperty(PropertyName = "OID")]
        public int Oid { get; set; }

        [JsonProperty(PropertyName = "RezeptID")]
        public string recipeId { get; set; }

        [JsonProperty(PropertyName = "Titel")]
        public string Title { get; set; }

        /// <summary>
        /// Amount is a string, not a number. Any arithmetic needs parsing first, and AmountUnit is
        /// kept apart from it.
        /// </summary>
        [JsonProperty(PropertyName = "Menge_1")]
        public string Amount { get; set; }

        [JsonProperty(PropertyName = "Menge_1_Einheit")]
        public string AmountUnit { get; set; }

        [JsonProperty(PropertyName = "Naehrwert_Relation")]
        public string NutritionsRelation { get; set; }
    }
}
