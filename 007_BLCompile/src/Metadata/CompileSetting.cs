using System.Collections.Generic;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Metadata
{
    /// <summary>
    /// The compile settings of a family, as its repository manager holds them: XML resources
    /// listed under MetaDataType.CompileSetting, each a CompileSetting whose lists are joined.
    /// </summary>
    [XmlRoot("CompileSetting")]
    public class CompileSetting
    {
        public List<FeatureIdentifier> FeatureIdentifierList { get; set; } = new List<FeatureIdentifier>();

        public ConverterMap ConverterMap { get; set; } = new ConverterMap();

        public VirtualCPFieldMap VirtualCPFieldMap { get; set; } = new VirtualCPFieldMap();

        public List<AliasItemMap> AliasItemMapList { get; set; } = new List<AliasItemMap>();
    }

    /// <summary>
    /// A codeplug block whose field Name tells which record set a record belongs to: a record
    /// whose Name field holds a map's Value belongs to the map's set.
    /// </summary>
    public class FeatureIdentifier
    {
        public string Name { get; set; }

        public string BlockName { get; set; }

        public List<FeatureSetMap> FeatureSetMapList { get; set; } = new List<FeatureSetMap>();
    }

    public class FeatureSetMap
    {
        public string SetName { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Converter classes named by full type name, with the fields they convert.
    /// </summary>
    public class ConverterMap
    {
        public List<Converter> ConverterList { get; set; } = new List<Converter>();
    }

    public class Converter
    {
        public string Name { get; set; }

        public List<Field> FieldList { get; set; } = new List<Field>();
    }

    public class Field
    {
        public string SetName { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public ProductFamily ProductFamily { get; set; }
    }

    /// <summary>
    /// The record sets and fields the compile engine adds to a document for codeplug values that
    /// have no place in the configuration.
    /// </summary>
    public class VirtualCPFieldMap
    {
        public List<Set> SETs { get; set; } = new List<Set>();
    }

    public class Set
    {
        public string Name { get; set; }

        public string ParentSetName { get; set; }

        public bool IsVirtual { get; set; }

        public int DefaultRecordNum { get; set; }

        public ProductFamily ProductFamily { get; set; }

        public List<CPField> CPFields { get; set; } = new List<CPField>();
    }

    public enum VirtualCPFieldType
    {
        Boolean,
        Integer,
        String,
        Reference,
    }

    public class CPField
    {
        public string Name { get; set; }

        public VirtualCPFieldType FieldType { get; set; }

        public string DefaultValue { get; set; }

        public ProductFamily ProductFamily { get; set; }

        public DefaultValuePerRecord DefaultValuePerRecords { get; set; }

        /// <summary>
        /// For a reference field: the set types it may refer to, separated by ';'.
        /// </summary>
        public string ReferSetName { get; set; }

        /// <summary>
        /// For a reference field: the path of its master field, separated by ';'.
        /// </summary>
        public string MasterField { get; set; }

        /// <summary>
        /// For a reference field: the choice map put before the records it refers to.
        /// </summary>
        public string PrependList { get; set; }
    }

    /// <summary>
    /// Defaults of a field per record of its set (Number counts from 0), and within one record
    /// per embedded record.
    /// </summary>
    public class DefaultValuePerRecord
    {
        public List<Record> Records { get; set; } = new List<Record>();
    }

    public class Record
    {
        public int Number { get; set; }

        public List<DefaultValueEmbeddedRecord> DefaultValueEmbeddedRecords { get; set; } = new List<DefaultValueEmbeddedRecord>();
    }

    public class DefaultValueEmbeddedRecord
    {
        public int Number { get; set; }

        public string Value { get; set; }
    }
}
