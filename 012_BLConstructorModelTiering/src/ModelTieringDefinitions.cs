using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BL.Constructor.ModelTiering.Engine;
using BL.Utility;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// HOptions.xml of a family's model tiering resources: the options (H options) with the
    /// conditions under which a model has them, and the product identifiers (model groups) with
    /// their model numbers.
    /// </summary>
    public class SupportedHOptions
    {
        [XmlElement("HOption")]
        public List<HOptionDefinition> HOptions { get; set; } = new List<HOptionDefinition>();

        [XmlElement("ProductIdentifier")]
        public List<ProductIdentifier> ProductIdentifiers { get; set; } = new List<ProductIdentifier>();
    }

    /// <summary>
    /// One option and a condition under which it is available; an option may stand more than once.
    /// </summary>
    public class HOptionDefinition : MTFSetting
    {
        [XmlAttribute]
        public string name { get; set; }
    }

    public class ProductIdentifier
    {
        [XmlElement("ProductIdentifierName")]
        public List<ProductIdentifierName> ProductIdentifierNames { get; set; } = new List<ProductIdentifierName>();

        [XmlElement("Model")]
        public List<ProductModel> Models { get; set; } = new List<ProductModel>();
    }

    public class ProductIdentifierName
    {
        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// A model number and its type (PORTABLE, MOBILE, ...).
    /// </summary>
    public class ProductModel
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string type { get; set; }
    }

    /// <summary>
    /// SupportedVersions.xml: the codeplug versions each product family supports.
    /// </summary>
    public class SupportedVersions
    {
        [XmlElement("RadioFamily")]
        public List<RadioFamily> RadioFamily { get; set; } = new List<RadioFamily>();
    }

    /// <summary>
    /// A product family (its ProductFamily name) and its supported versions.
    /// </summary>
    public class RadioFamily
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlElement("SupportVersion")]
        public List<SupportVersion> SupportVersion { get; set; } = new List<SupportVersion>();
    }
}

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// A codeplug version ("06.01.00") and the release that brought it; lists sort by version.
    /// </summary>
    public class SupportVersion : IComparable<SupportVersion>
    {
        [XmlAttribute]
        public string value { get; set; }

        [XmlAttribute]
        public string release { get; set; }

        public int CompareTo(SupportVersion other)
        {
            return other == null ? 1 : GlobalUtility.CompareVersion(value, other.value);
        }
    }
}
