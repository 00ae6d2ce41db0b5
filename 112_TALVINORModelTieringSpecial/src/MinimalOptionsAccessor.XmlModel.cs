/*
 * XML shape of the minimal-options resource that MinimalOptionsAccessor reads with XmlSerializer.
 * A field maps each of its values to a list of MinimalOption entries, and a recordset maps its
 * name directly to such a list. Each entry pairs a product family with an option string and the
 * version from which it applies.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.ModelTiering.Special
{
    [XmlRoot("MinimalOptions")]
    [System.Serializable]
    public class PCRMinimalOptions
    {
        [XmlElement("Field")]
        public List<OptionField> Fields { get; set; }

        [XmlElement("Recordset")]
        public List<OptionRecset> Recsets { get; set; }
    }

    [System.Serializable]
    public class OptionField
    {
        [XmlAttribute("name", AttributeName = "name")]
        public string Name { get; set; }

        [XmlElement("EnabledValue")]
        public List<OptionValue> EnabledValues { get; set; }

        [XmlElement("DisabledValue", ElementName = "DisabledValue")]
        public OptionValue DisabledValue { get; set; }
    }

    [System.Serializable]
    public class OptionRecset
    {
        [XmlAttribute("name", AttributeName = "name")]
        public string Name { get; set; }

        [XmlElement("MinimalOption")]
        public List<MinimalOption> MinimalOptions { get; set; }
    }

    [System.Serializable]
    public class OptionValue
    {
        [XmlAttribute("value", AttributeName = "value")]
        public string Value { get; set; }

        [XmlElement("MinimalOption")]
        public List<MinimalOption> MinimalOptions { get; set; }
    }

    [System.Serializable]
    public class MinimalOption
    {
        public MinimalOption()
        {
            // Entries without a SuppotedVersion attribute keep this default, so they rank lowest
            // when the accessor sorts a family's entries by version.
            SuppotedVersion = "00.00";
        }

        [XmlAttribute("family", AttributeName = "family")]
        public ProductFamily Family { get; set; }

        [XmlAttribute("SuppotedVersion", AttributeName = "SuppotedVersion")]
        public string SuppotedVersion { get; set; }

        [XmlAttribute("option", AttributeName = "option")]
        public string Option { get; set; }
    }
}
