/*
 * Holds the codeplug password settings that go with radio data in a migration and turns them into
 * XML text and back. XmlSerializer writes each property as an XML attribute. The DataMember
 * attributes also let the same type pass through data contract serialization.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true), Serializable]
    public class RadioDataForMigration
    {
        [XmlAttribute, DataMember]
        public string CodeplugPassword { get; set; }
        [XmlAttribute, DataMember]
        public bool PasswordPerDevice { get; set; }
        [XmlAttribute, DataMember]
        public PCRPasswordPolicy PCRPasswordPolicy { get; set; }
        [XmlAttribute, DataMember]
        public ASTROPasswordPolicy ASTROPasswordPolicy { get; set; }

        /// <summary>
        /// Uses the runtime type and writes into a StringWriter with invariant culture. The result
        /// is the whole XML document text, root element included.
        /// </summary>
        public string SerializeToXML()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            using (StringWriter textWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Reverses SerializeToXML. A null xmlText makes StringReader throw ArgumentNullException,
        /// and malformed XML makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static RadioDataForMigration DeserializeFromXMLString(string xmlText)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(RadioDataForMigration));

            using (StringReader textReader = new StringReader(xmlText))
            {
                return serializer.Deserialize(textReader) as RadioDataForMigration;
            }
        }
    }
}
