using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Pritatro.CommonCPS.CommonContract;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    /// <summary>
    /// Several fields of a radio stored as one XML string in a codeplug column (device info
    /// fields, PCI option fields): each field by name with its value.
    /// </summary>
    public class MultipleFieldsXML
    {
        public MultipleFieldsXML()
        {
            Fields = new List<FieldItem>();
        }

        [XmlElement("Field")]
        public List<FieldItem> Fields { get; set; }

        /// <summary>
        /// The value of the named field; null when the field is not there.
        /// </summary>
        public object GetValue(string fieldName)
        {
            return Fields.FirstOrDefault(field => field.Name == fieldName)?.Value;
        }

        /// <summary>
        /// Null for an empty string.
        /// </summary>
        public static MultipleFieldsXML DeserializeFromXML(string xmlString)
        {
            if (string.IsNullOrEmpty(xmlString))
            {
                return null;
            }

            return Serializer.Deserialize_FromXMLString(xmlString, typeof(MultipleFieldsXML)) as MultipleFieldsXML;
        }

        public class FieldItem
        {
            [XmlAttribute]
            public string Name { get; set; }

            [XmlAttribute]
            public string Value { get; set; }
        }
    }
}
