/*
 * Converts between XML text and arrays of T with an XmlSerializer built for T[].
 * XMLToEntityCollections encodes the string as UTF-8, loads it into an XmlDocument and
 * deserializes from that document's root element. EntityCollectionsToXML does the reverse: it
 * writes the array into a memory stream and decodes the bytes as UTF-8.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CommonUtility.Utilities
{
    public static class Serializer
    {
        /// <summary>
        /// Deserialize Xml
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        public static T[] XMLToEntityCollections<T>(string xmlData)
        {
            // Null, empty or whitespace-only input returns null, not an empty array.
            if (!string.IsNullOrWhiteSpace(xmlData))
            {
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
                {
                    stream.Flush();
                    // Rewinds so that XmlDocument.Load reads from the first byte.
                    stream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(T[]));
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(stream);
                    using (XmlNodeReader reader = new XmlNodeReader(xdoc.DocumentElement))
                    {
                        // The `as` cast gives null, rather than throwing, if the result is not a
                        // T[].
                        return serializer.Deserialize(reader) as T[];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Serialize Entity
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string EntityCollectionsToXML<T>(T[] obj)
        {
            var xmlData = string.Empty;
            XmlSerializer serializer = new XmlSerializer(typeof(T[]));
            using (var stream = new MemoryStream())
            {
                var ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd namespace declarations to the root element.
                ns.Add("", "");
                serializer.Serialize(stream, obj, ns);
                // ToArray copies every byte written, whatever the stream's current position.
                xmlData = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
            }

            return xmlData;
        }
    }
}
