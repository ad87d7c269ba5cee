/*
 * A Json.NET model for one cooking hint. Each property is read from the German JSON key named in
 * its attribute, and the empty public constructor lets the deserializer create instances.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class CookingHint
    {
        public CookingHint()
        {
        }

        [JsonProperty(PropertyName = "Titel")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "Hinweis")]
        public string HintText { get; set; }

        [JsonProperty(PropertyName = "FlagVideoLink")]
        public bool FlagVideoLink { get; set; }

        [JsonProperty(PropertyName = "FlagServiceLink")]
        public bool FlagServiceLink { get; set; }

        /// <summary>
        /// Kept as a raw integer under its JSON key name. Nothing here gives its values any
        /// meaning.
        /// </summary>
        [JsonProperty(PropertyName = "HinweisTypeOID")]
        public int HinweisTypeOID { get; set; }
    }
}
