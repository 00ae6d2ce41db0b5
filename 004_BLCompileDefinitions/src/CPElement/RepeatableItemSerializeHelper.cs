using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using BL.Compile.Interface;

namespace BL.Compile.Definitions.CPElement
{
    /// <summary>
    /// XML form of a record or list entry for CPDocument.Serialize: one Field element per field
    /// with its name and CP value. The document is only written this way, never read back.
    /// </summary>
    internal static class RepeatableItemSerializeHelper
    {
        public static XmlSchema GetSchema()
        {
            return null;
        }

        public static void ReadXml(XmlReader reader)
        {
            reader.Skip();
        }

        public static void WriteXml(XmlWriter writer, List<ICPField> fields)
        {
            foreach (ICPField field in fields)
            {
                writer.WriteStartElement("Field");
                writer.WriteAttributeString("Name", field.FieldName);
                writer.WriteString(Convert.ToString(field.CPValue, CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
        }
    }
}
