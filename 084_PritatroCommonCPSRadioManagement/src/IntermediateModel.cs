/*
 * Defines the XML-serializable model produced by DataCopyingConverter: configuration, category,
 * set and field, nested in that order. Scalar properties are written as attributes. Lists are
 * marked XmlElement, so their items appear as repeated child elements with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// XmlRoot without a name makes the root element use the class name.
    /// </summary>
    [Serializable, XmlRoot]
    public class IntermediateConfiguration
    {
        [XmlElement("IntermediateSetCategory")]
        public List<IntermediateSetCategory> IntermediateSetCategories { get; set; }
    }

    /// <summary>
    /// A field with a null EmbeddedSetCategory writes no nested category element, because
    /// XmlSerializer omits null elements by default.
    /// </summary>
    [Serializable]
    public class IntermediateField
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        //This can be null
        [XmlElement("IntermediateSetCategory")]
        public IntermediateSetCategory EmbeddedSetCategory { get; set; }
    }

    /// <summary>
    /// Position and SetType are taken directly from the UI set during conversion.
    /// </summary>
    [Serializable]
    public class IntermediateSet
    {
        [XmlAttribute]
        public int Position { get; set; }

        [XmlAttribute]
        public string SetType { get; set; }

        [XmlElement("IntermediateField")]
        public List<IntermediateField> IntermediateFields { get; set; }
    }

    /// <summary>
    /// Name matches the UI category name, which the converter copies without changing it.
    /// </summary>
    [Serializable]
    public class IntermediateSetCategory
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("IntermediateSet")]
        public List<IntermediateSet> IntermediateSets { get; set; }
    }
}
