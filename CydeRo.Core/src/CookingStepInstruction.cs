/*
 * A Json.NET model that holds the text of one instruction, read from the JSON key "Text" into
 * Description.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class CookingStepInstruction
    {
        public CookingStepInstruction()
        {
        }

        [JsonProperty(PropertyName = "Text")]
        public string Description { get; set; }
    }
}
