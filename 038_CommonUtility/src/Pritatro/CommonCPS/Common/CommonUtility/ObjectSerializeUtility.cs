using Newtonsoft.Json;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// Turns objects into JSON text and back, as stored in settings such as the language setting.
    /// </summary>
    public static class ObjectSerializeUtility
    {
        public static string ObjectToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// Null or empty text gives the default of T.
        /// </summary>
        public static T JsonToObject<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
