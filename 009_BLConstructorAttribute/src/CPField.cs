using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Attribute
{
    /// <summary>
    /// The attributes of one field of a record set, read from the family's attribute metadata
    /// (FieldAttribute resources): its type, default, range, list of values and flags that the
    /// constructor gives the BL field it creates. ProductFamily is a mask of families (0: all).
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(OriginalVersion))]
    [XmlInclude(typeof(FieldRange))]
    public class CPField
    {
        [XmlAttribute] public string UITag { get; set; }
        [XmlAttribute] public string UIName { get; set; }
        [XmlAttribute] public string FieldType { get; set; }
        [XmlAttribute] public string DefaultValue { get; set; }
        [XmlAttribute] public string ChoicesMap { get; set; }
        [XmlAttribute] public string PrependStrings { get; set; }
        [XmlAttribute] public string MasterField { get; set; }
        [XmlAttribute] public string ResetReferenceTo { get; set; }
        [XmlAttribute] public int MaxLength { get; set; }
        [XmlAttribute] public double Step { get; set; }
        [XmlAttribute] public int ProductFamily { get; set; }
        [XmlAttribute] public bool Editable { get; set; }
        [XmlAttribute] public bool Applicable { get; set; }
        [XmlAttribute] public bool Visible { get; set; }
        [XmlAttribute] public bool IsHiddenValue { get; set; }
        [XmlAttribute] public bool ForceValueInRange { get; set; }
        [XmlAttribute] public bool IsKeyField { get; set; }
        [XmlAttribute] public bool IsLimitedKeyField { get; set; }
        [XmlAttribute] public bool IsPerIndexKeyField { get; set; }
        [XmlAttribute] public bool IsNonCPSField { get; set; }
        [XmlAttribute] public bool IsNonCPSFieldIfTieredOut { get; set; }
        [XmlAttribute] public bool IsRadioSpecified { get; set; }
        [XmlAttribute] public bool IsLocalizationField { get; set; }
        [XmlAttribute] public bool CopyProtected { get; set; }
        [XmlAttribute] public bool ForceRefPool { get; set; }
        [XmlAttribute] public bool ForceReferToFirst { get; set; }

        /// <summary>
        /// CPS-mode overrides of Editable, Applicable and Visible; null where the data gives none.
        /// </summary>
        public bool? CPSEditable { get; set; }
        public bool? CPSApplicable { get; set; }
        public bool? CPSVisible { get; set; }

        [XmlElement("OriginalVersion")]
        public List<OriginalVersion> OriginalVersions { get; set; }

        [XmlElement("Range")]
        public List<FieldRange> Ranges { get; set; }

        /// <summary>
        /// The range sections as [min, max] pairs in data order; a field without ranges gives one
        /// section [0, 0], so callers can always set the first section's bounds.
        /// </summary>
        public T[][] GetRangeSection<T>() where T : struct
        {
            var ranges = Ranges != null && Ranges.Any() ? Ranges : new List<FieldRange> { new FieldRange() };
            return ranges.Select(r => new[]
            {
                (T)Convert.ChangeType(r.Min, typeof(T), CultureInfo.InvariantCulture),
                (T)Convert.ChangeType(r.Max, typeof(T), CultureInfo.InvariantCulture)
            }).ToArray();
        }
    }

    [Serializable]
    public class FieldRange
    {
        [XmlAttribute] public double Min { get; set; }
        [XmlAttribute] public double Max { get; set; }
    }

    /// <summary>
    /// The release (Version) in which a field came to the given product families.
    /// </summary>
    [Serializable]
    public class OriginalVersion
    {
        [XmlAttribute] public ProductFamily ProductFamily { get; set; }
        [XmlAttribute] public string Version { get; set; }
        [XmlAttribute] public bool IsDefaultSensitiveIfTieredOut { get; set; }
    }
}
