/*
 * Holds the backend's JSON reply to registration calls; Json.NET maps the keys status, msg, info
 * and result onto these properties.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class RegisterResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("msg")]
        public string Message { get; set; }

        [JsonProperty("info")]
        public string Information { get; set; }

        [JsonProperty("result")]
        public int Result { get; set; }

        /// <summary>
        /// Don't use manually since used by Json Deserializer
        /// </summary>
        public RegisterResponse()
        {
        }
    }
}
