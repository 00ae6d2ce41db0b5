/*
 * Converts objects to and from strings and XML files. Serialize and Deserialize share one
 * NetDataContractSerializer built in the static constructor; its bytes become a UTF-8 string and
 * are re-encoded the same way when read back, so strings from Serialize are meant for Deserialize.
 * The XML methods create a fresh XmlSerializer for the given type on each call.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Text;
using System.Xml.Serialization;

namespace BL.Core.Interface
{
    public static class SerializerUtility
    {
        private static readonly Encoding Encoding;
        private static readonly IFormatter SelSerializer;

        static SerializerUtility()
        {
            Encoding = new UTF8Encoding();
            // Simple assembly format writes assembly names without version details, so reading
            // back need not match the exact assembly version that wrote the data.
            SelSerializer = new NetDataContractSerializer
            {
                AssemblyFormat = FormatterAssemblyStyle.Simple
            };
        }

        /// <summary>
        /// Serialize object to string
        /// </summary>
        /// <param name="obj">object to be serialize</param>
        /// <returns>serlialize string</returns>
        /// <remarks>not thread Safe</remarks>
        public static string Serialize(object obj)
        {
            using (var memStream = new MemoryStream())
            {
                SelSerializer.Serialize(memStream, obj);
                // Decoded with the same UTF-8 encoding that Deserialize uses to turn the string
                // back into bytes.
                return Encoding.GetString(memStream.ToArray());
            }
        }

        /// <summary>
        /// Deserialize string to object
        /// </summary>
        /// <param name="s">s</param>
        /// <returns>object</returns>
        /// <remarks>not thread Safe</remarks>
        public static object Deserialize(string s)
        {
            using (var memStream = new MemoryStream(Encoding.GetBytes(s)))
            {
                return SelSerializer.Deserialize(memStream);
            }
        }

        /// <summary>
        /// 将对象序列化为xml文件
        /// </summary>
        /// <param name="xmlFilePath">文件路径</param>
        /// <param name="type">对象类型</param>
        /// <param name="obj">对象</param>
        public static void SerializeToXmlFile(string xmlFilePath, Type type, object obj)
        {
            var xmlserializer = new XmlSerializer(type);

            var directory = Path.GetDirectoryName(xmlFilePath);
            // A bare file name such as "a.xml" yields an empty directory, so nothing is created
            // and the file goes to the current directory.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            using (Stream stream = new FileStream(xmlFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                // OpenOrCreate keeps old content, so truncation is needed: a 300-byte document
                // over a 500-byte file would otherwise leave 200 stale bytes after it.
                stream.SetLength(0);
                xmlserializer.Serialize(stream, obj);
                stream.Flush();
            }
        }

        /// <summary>
        /// 从XML文件读取对象
        /// </summary>
        /// <param name="xmlFilePath">文件路径</param>
        /// <param name="type">对象类型</param>
        /// <returns>反序列化的对象</returns>
        public static object DeserializeFromXmlFile(string xmlFilePath, Type type)
        {
            var xmlserializer = new XmlSerializer(type);

            // FileMode.Open throws if the file does not exist.
            using (Stream stream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read))
            {
                return xmlserializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// 从XMLSreeam 读取成对象
        /// </summary>
        public static object DeserializeFromXmlStream(Stream stream, Type type)
        {
            var xmlserializer = new XmlSerializer(type);
            // Reads from the stream's current position; the caller keeps ownership and must
            // dispose the stream.
            return xmlserializer.Deserialize(stream);
        }
    }
}
