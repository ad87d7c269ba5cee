/*
 * JSON-mapped settings holding two URLs and a channel code, bound by camel-case property names.
 */
using Newtonsoft.Json;

public class ExternalStorageConfig
{
    [JsonProperty(PropertyName = "soaUrl")]
    public string SoaUrl { get; set; }

    [JsonProperty(PropertyName = "channelCode")]
    public string ChannelCode { get; set; }

    [JsonProperty(PropertyName = "webUrl")]
    public string WebUrl { get; set; }
}
