/*
 * A Json.NET model for one ingredient line: a numeric amount, a unit, and text placed before the
 * amount and around the description.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class Ingredient
    {
        public Ingredient()
        {
        }

        /// <summary>
        /// Amount is a non-nullable float. NullValueHandling.Ignore makes a JSON null leave it
        /// untouched instead of failing the conversion, so both a null and a missing amount read as
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "Menge", NullValueHandling = NullValueHandling.Ignore)]
        public float Amount { get; set; }

        [JsonProperty(PropertyName = "Einheit")]
        public string Unit { get; set; }

        /// <summary>
        /// The prefix and suffix texts are separate from Description, so anyone building the
        /// display string must join them in order.
        /// </summary>
        [JsonProperty(PropertyName = "Menge_pre_text")]
        public string AmountPrefix { get; set; }

        [JsonProperty(PropertyName = "Zutat_pre_text")]
        public string DescriptionPrefix { get; set; }

        [JsonProperty(PropertyName = "Zutat")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "Zutat_post_text")]
        public string DescriptionSuffix { get; set; }
    }
}
