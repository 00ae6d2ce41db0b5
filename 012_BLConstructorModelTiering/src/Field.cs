/*
 * Describes, as XML-bindable classes, the settings attached to one field: its name and display
 * name, plus optional sections for visibility, default values, reset rules, value lists,
 * per-record defaults, and min, max, step, range and max-length values. Most sections are thin
 * wrappers around lists of MTFSetting, each of which carries a value together with its conditions,
 * so the same shape repeats at every level. XmlSerializer fills the objects through their public
 * property setters, which intern strings so that identical names and values loaded for many fields
 * share one instance. Per-record defaults nest further: DefaultValuePerRecords holds one
 * DefaultValuePerRecord, which lists numbered Records, and each Record has its own settings and
 * numbered EmbeddedRecords.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// The section properties have no initializer, so a section whose element is absent from the
    /// XML stays null; readers must check for null before walking into its lists.
    /// </summary>
    [System.SerializableAttribute()]
    public class Field
    {
        [NonSerialized]
        private string _name;
        [NonSerialized]
        private string _ui_name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get { return _name; }
            // Null passes through as null because string.Intern throws on null. Any other value is
            // replaced by its interned copy, so equal names from different fields become the same
            // reference.
            set { _name = (value == null) ? null : string.Intern(value); }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ui_name
        {
            get { return _ui_name; }
            // Uses the same null guard and interning as name; the display text keeps its original
            // case.
            set { _ui_name = (value == null) ? null : string.Intern(value); }
        }

        [System.Xml.Serialization.XmlElementAttribute("Visibility")]
        public Visibility Visibility { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DefaultValues")]
        public DefaultValues DefaultValues { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ResetToDefaultValues")]
        public ResetToDefaultValues ResetToDefaultValues { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ValueLists")]
        public ValueLists ValueLists { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DefaultValuePerRecords")]
        public DefaultValuePerRecords DefaultValuePerRecords { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MinValues")]
        public MinValues MinValues { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MaxValues")]
        public MaxValues MaxValues { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RangeSectionLists")]
        public RangeSectionLists RangeSectionLists { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("StepValues")]
        public StepValues StepValues { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MaxLengthValues")]
        public MaxLengthValues MaxLengthValues { get; set; }



    }

    /// <summary>
    /// Wraps a single DefaultValuePerRecord element rather than a list, and carries the
    /// IsDefaultValueMVODynamic flag as an attribute of the wrapper.
    /// </summary>
    [System.SerializableAttribute()]
    public class DefaultValuePerRecords
    {
        [System.Xml.Serialization.XmlElementAttribute("DefaultValuePerRecord")]
        public DefaultValuePerRecord DefaultValuePerRecord
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MVODynamicType IsDefaultValueMVODynamic
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One record, identified by its number attribute, with settings that apply to it directly and
    /// numbered embedded records beneath it. number is an int, so a missing attribute leaves it 0.
    /// </summary>
    [System.SerializableAttribute()]
    public class Record
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int number
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("EmbeddedRecord")]
        public List<EmbeddedRecord> EmbeddedRecord
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("DefaultValueRecord")]
        public List<MTFSetting> DefaultValueRecord
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class DefaultValuePerRecord
    {
        [System.Xml.Serialization.XmlElementAttribute("Record")]
        public List<Record> Record
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Second level of per-record nesting: numbered like Record, but holding only its own list of
    /// settings.
    /// </summary>
    [System.SerializableAttribute()]
    public class EmbeddedRecord
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int number
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("DefaultValueEmbeddedRecord")]
        public List<MTFSetting> DefaultValueEmbeddedRecord
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike the other value sections, it carries the IsDefaultValueMVODynamic attribute alongside
    /// its list of conditional defaults.
    /// </summary>
    [System.SerializableAttribute()]
    public class DefaultValues
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MVODynamicType IsDefaultValueMVODynamic
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("DefaultValue")]
        public List<MTFSetting> DefaultValue
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class MaxLengthValues
    {
        [System.Xml.Serialization.XmlElementAttribute("MaxLengthValue")]
        public List<MTFSetting> MaxLengthValue
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class MaxValues
    {
        [System.Xml.Serialization.XmlElementAttribute("MaxValue")]
        public List<MTFSetting> MaxValue
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class StepValues
    {
        [System.Xml.Serialization.XmlElementAttribute("StepValue")]
        public List<MTFSetting> StepValue
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class MinValues
    {
        [System.Xml.Serialization.XmlElementAttribute("MinValue")]
        public List<MTFSetting> MinValue
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The default attribute maps to Default, and when the attribute is missing the bool stays
    /// false; IsVisible holds the conditional entries.
    /// </summary>
    [System.SerializableAttribute()]
    public class Visibility
    {
        [System.Xml.Serialization.XmlElementAttribute("IsVisible")]
        public List<MTFSetting> IsVisible { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("default")]
        public bool Default { get; set; }
    }

    [System.SerializableAttribute()]
    public class ValueLists
    {
        [System.Xml.Serialization.XmlElementAttribute("ValueList")]
        public List<ValueList> ValueList
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One allowed value of the field, with two conditional lists of its own, ValueListIsVisible
    /// and ValueListCPValue.
    /// </summary>
    [System.SerializableAttribute()]
    public class ValueList
    {
        [NonSerialized]
        private string _value;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get { return _value; }
            // Inside the setter, value is the incoming argument, not the property of the same
            // name; reading the property here would need this.value.
            set { _value = (value == null) ? null : string.Intern(value); }
        }

        [System.Xml.Serialization.XmlElementAttribute("ValueListIsVisible")]
        public List<MTFSetting> ValueListIsVisible
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ValueListCPValue")]
        public List<MTFSetting> ValueListCPValue
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class ResetToDefaultValues
    {
        [System.Xml.Serialization.XmlElementAttribute("ResetToDefaultValue")]
        public List<RecsetResetToDefaultRecord> ResetToDefaultValue
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Shared by the field reset lists here and by RecsetResetToDefaultRecords in Recordset.cs, so
    /// both load option values the same way.
    /// </summary>
    [System.SerializableAttribute()]
    public class RecsetResetToDefaultRecord
    {
        [NonSerialized]
        private string _option;
        [NonSerialized]
        private string _operation;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string operation
        {
            get { return _operation; }
            set { _operation = (value == null) ? null : string.Intern(value); }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string option
        {
            get { return _option; }
            // option is upper-cased with the invariant culture before interning, so "abc" and
            // "ABC" end up as the same "ABC" instance. operation keeps its case.
            set { _option = (value == null) ? null : string.Intern(value.ToUpperInvariant()); }
        }
    }

}
