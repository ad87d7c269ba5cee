/*
 * JSON model of a recipe note, mapping oid and value.
 */
using Newtonsoft.Json;

namespace CydeRo.Core {
    public class Notes {
        [JsonProperty(PropertyName = "oid")]
        public long Oid { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
