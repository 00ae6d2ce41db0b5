using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.CommonContract
{
    /// <summary>
    /// XML forms of the objects stored as text: plain XmlSerializer XML, and the "zip" form, which
    /// is that XML in UTF-8, gzip-compressed and written as Base64. Readers load no DTD and
    /// resolve no external entity.
    /// </summary>
    public static class Serializer
    {
        public static string Serialize_ToXMLString(object instance)
        {
            var serializer = new XmlSerializer(instance.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, instance);
                return writer.ToString();
            }
        }

        public static object Deserialize_FromXMLString(string xmlString, Type type)
        {
            using (var reader = XmlReader.Create(new StringReader(xmlString), SafeSettings()))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        /// <summary>
        /// Nothing (a radio without options) gives no text, which readers take as nothing stored.
        /// </summary>
        public static string Serialize_ToXMLZipString(object instance)
        {
            if (instance == null)
            {
                return null;
            }
            var serializer = new XmlSerializer(instance.GetType());
            using (var output = new MemoryStream())
            {
                using (var zip = new GZipStream(output, CompressionMode.Compress, true))
                using (var writer = new StreamWriter(zip, new UTF8Encoding(false)))
                {
                    serializer.Serialize(writer, instance);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// Throws (FormatException, InvalidDataException or InvalidOperationException) when the
        /// text is not in the zip form, e.g. plain XML of an older version.
        /// </summary>
        public static object Deserialize_FromXMLZipString(string zipString, Type type)
        {
            using (var input = new MemoryStream(Convert.FromBase64String(zipString)))
            using (var zip = new GZipStream(input, CompressionMode.Decompress))
            using (var reader = XmlReader.Create(new StreamReader(zip, Encoding.UTF8), SafeSettings()))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        public static object Deserialize_DataContract_FromXML(string xmlString, Type type)
        {
            using (var reader = XmlReader.Create(new StringReader(xmlString), SafeSettings()))
            {
                return new DataContractSerializer(type).ReadObject(reader);
            }
        }

        private static XmlReaderSettings SafeSettings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }
    }
}
