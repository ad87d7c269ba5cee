/*
 * Holds the token read from a JSON reply's "token" field.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class AuthenticationResult
    {
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
    }
}
