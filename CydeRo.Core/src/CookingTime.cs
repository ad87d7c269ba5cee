/*
 * A Json.NET model for one time entry: a whole-number value, its unit as free text, and a flag for
 * active time.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class CookingTime
    {
        public CookingTime()
        {
        }

        [JsonProperty(PropertyName = "Wert")]
        public int Time { get; set; }

        /// <summary>
        /// The unit is a string, so Time has no fixed scale on its own.
        /// </summary>
        [JsonProperty(PropertyName = "Einheit")]
        public string TimeUnit { get; set; }

        [JsonProperty(PropertyName = "Aktiv")]
        public bool IsActiveTime { get; set; }
    }
}
