using Newtonsoft.Json;

namespace CommonUtility.SystemAccessKey
{
    /// <summary>
    /// The system a key belongs to and its random key text, serialized as "uuid" and "key".
    /// </summary>
    public class SystemAccessKeyData
    {
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
