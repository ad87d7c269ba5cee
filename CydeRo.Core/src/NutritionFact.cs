/*
 * A Json.NET model for one nutrition entry: a short name, a full name, an integer id, and one
 * integer value with its unit as text.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class NutritionFact
    {
        public NutritionFact()
        {
        }

        [JsonProperty(PropertyName = "Kurzbezeichnung")]
        public string ShortName { get; set; }

        [JsonProperty(PropertyName = "Bezeichnung")]
        public string Name { get; set; }

        /// <summary>
        /// This integer id comes from the JSON key "NaehrwertOID", which is separate from the
        /// display names.
        /// </summary>
        [JsonProperty(PropertyName = "NaehrwertOID")]
        public int Oid { get; set; }

        [JsonProperty(PropertyName = "Wert_1")]
        public int Value { get; set; }

        [JsonProperty(PropertyName = "Wert_1_Einheit")]
        public string ValueUnit { get; set; }
    }
}
