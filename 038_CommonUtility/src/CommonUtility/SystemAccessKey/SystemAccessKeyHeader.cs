/*
 * Holds the key format version, serialised as JSON "version".
 */
using Newtonsoft.Json;

namespace CommonUtility.SystemAccessKey
{
    public class SystemAccessKeyHeader
    {
        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }
    }
}
