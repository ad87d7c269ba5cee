/*
 * JSON model of a reset-password response, mapping status, msg and info to strings.
 */
using Newtonsoft.Json;

namespace CydeRo.Core {
    public class ResetPassword {

		/* -- Properties -- */

		[JsonProperty(PropertyName = "status")]
		public string Status { get; set; }

		[JsonProperty(PropertyName = "msg")]
		public string Message { get; set; }

		[JsonProperty(PropertyName = "info")]
		public string Information { get; set; }	
    }
}
