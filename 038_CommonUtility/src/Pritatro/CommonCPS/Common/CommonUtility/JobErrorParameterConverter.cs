using System.IO;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// A job stores the parameters of its error message (the values the message text is formatted
    /// with) in one text field. The batch operations write the parameter array into it and the job
    /// views read it back; the text is the array as XML, so any value survives the round trip.
    /// </summary>
    public static class JobErrorParameterConverter
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(string[]));

        public static string ConverterParameterArrayToString(string[] parameters)
        {
            if (parameters == null)
            {
                return null;
            }
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, parameters);
                return writer.ToString();
            }
        }

        /// <summary>
        /// No text means no parameters (null).
        /// </summary>
        public static string[] ConverterStringToParameterArray(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return null;
            }
            using (var reader = new StringReader(parameters))
            {
                return (string[])Serializer.Deserialize(reader);
            }
        }
    }
}
