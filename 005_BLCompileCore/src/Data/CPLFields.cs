using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BL.Compile.Core.Ish.Layouts;

namespace BL.Compile.Data
{
    /// <summary>
    /// A field of a block layout. ByteOffset and Size are in bytes; Version (one version or a
    /// range) limits the firmware the field exists in, empty for all.
    /// </summary>
    [XmlInclude(typeof(CPLBoolField))]
    [XmlInclude(typeof(CPLIntField))]
    [XmlInclude(typeof(CPLStringField))]
    [XmlInclude(typeof(CPLPasswordField))]
    [XmlInclude(typeof(CPLByteArrayField))]
    [XmlInclude(typeof(CPLIPAddressField))]
    [XmlInclude(typeof(CPLItemReferenceField))]
    [XmlInclude(typeof(CPLIndexReferenceField))]
    [XmlInclude(typeof(CPLDynamicItemReferenceField))]
    public abstract class CPLField
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public int ByteOffset { get; set; }

        public int Size { get; set; }

        public TypeCode Type { get; set; }
    }

    /// <summary>
    /// A flag; BitSize below Size * 8 makes it a bit field at BitOffset within its byte.
    /// </summary>
    public class CPLBoolField : CPLField
    {
        public int BitOffset { get; set; }

        public int BitSize { get; set; }
    }

    /// <summary>
    /// An integer of Type; BitSize below Size * 8 makes it a bit field at BitOffset.
    /// </summary>
    public class CPLIntField : CPLField
    {
        public int BitOffset { get; set; }

        public int BitSize { get; set; }
    }

    public class CPLStringField : CPLField
    {
        public StringEncoding Encoding { get; set; }

        public FieldJustification Justification { get; set; }

        public int StringLength { get; set; }

        public char Terminator { get; set; }
    }

    public class CPLPasswordField : CPLStringField
    {
    }

    public class CPLByteArrayField : CPLField
    {
    }

    public class CPLIPAddressField : CPLField
    {
        public IPAddressType AddressType { get; set; }
    }

    /// <summary>
    /// A field that refers to another block (ReferencingIshName).
    /// </summary>
    public abstract class CPLReferenceField : CPLField
    {
        public string ReferencingIshName { get; set; }

        public ReferenceRelationship Relationship { get; set; }
    }

    public class CPLItemReferenceField : CPLReferenceField
    {
        public int ReferencingIshType { get; set; }

        public bool Refer_SingleInstance { get; set; }

        public StructureLayoutType ReferencingLayoutType { get; set; }
    }

    public class CPLIndexReferenceField : CPLReferenceField
    {
        public int ReferencingIshType { get; set; }

        public bool Refer_SingleInstance { get; set; }
    }

    public class CPLDynamicItemReferenceField : CPLReferenceField
    {
        public List<string> ReferingIshNames { get; set; } = new List<string>();
    }
}
