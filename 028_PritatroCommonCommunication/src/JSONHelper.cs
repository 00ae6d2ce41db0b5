using Newtonsoft.Json;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// JSON of the device HTTP messages.
    /// </summary>
    public static class JSONHelper
    {
        /// <summary>
        /// Null or empty text gives null; text that is no JSON of T throws.
        /// </summary>
        public static T Parse<T>(string json) where T : class
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Like Parse, but text that is no JSON of T gives null.
        /// </summary>
        public static T TryDeserializeJson<T>(string json) where T : class
        {
            try
            {
                return Parse<T>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string ToString(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
