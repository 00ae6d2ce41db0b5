using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Pritatro.Common.Extensions
{
    /// <summary>
    /// Reading upgrade package files (.lmx/.pak): an XML document whose sections carry their
    /// payload as text in the encoding the ENCODING attribute names.
    /// </summary>
    public static class UpgradePackageExtentions
    {
        /// <summary>
        /// Keeps each byte as one character, so payload text and bytes convert both ways.
        /// </summary>
        public static readonly Encoding DefaultEncoder = Encoding.GetEncoding(28591);

        public static XmlDocument ParsePackageFile(this FileInfo packageFile)
        {
            var document = new XmlDocument { XmlResolver = null };
            document.Load(packageFile.FullName);
            return document;
        }

        /// <summary>
        /// The bytes of a section's text: BASE64 decoded, HEX read two digits a byte, else the
        /// characters themselves.
        /// </summary>
        public static byte[] ConvertTextByEncoding(string text, string encoding)
        {
            text = text.Trim();
            if (string.Equals(encoding, "BASE64", StringComparison.OrdinalIgnoreCase))
            {
                return Convert.FromBase64String(text);
            }
            if (string.Equals(encoding, "HEX", StringComparison.OrdinalIgnoreCase))
            {
                var bytes = new byte[text.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
                }
                return bytes;
            }
            return DefaultEncoder.GetBytes(text);
        }
    }
}
