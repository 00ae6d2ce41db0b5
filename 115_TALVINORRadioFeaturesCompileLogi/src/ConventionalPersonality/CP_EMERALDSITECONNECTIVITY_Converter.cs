/*
 * Converts the dotted parts of the repeater base IP address between one combined field and four
 * integer fields. Unpacking the combined field goes through a base converter given the '.'
 * separator and the four part field names. Packing each part looks at the site record selected by
 * the CP_DMR3Sites reference in the same parent record. If a site is selected, the matching part
 * of its SLIST_BASEIP string is parsed. If none is, the part goes to a pack converter built from
 * the combined field name, the separator and the part index. The four part converters differ only
 * in that index, 0 to 3.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// The part field names are passed in order 0 to 3, the same indexes the part converters below
    /// use when packing.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1 | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2)]
    public class BR_EMERALDREPEATERBASEIPADDRESS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public BR_EMERALDREPEATERBASEIPADDRESS_Converter()
            : base('.',
                "BR_EMERALDREPEATERBASEIPADDRESS0",
                "BR_EMERALDREPEATERBASEIPADDRESS1",
                "BR_EMERALDREPEATERBASEIPADDRESS2",
                "BR_EMERALDREPEATERBASEIPADDRESS3")
        { }
    }

    /// <summary>
    /// Public subclass whose constructor only forwards the field name, separator and part index, so
    /// the part converters below can create the pack-only base themselves.
    /// </summary>
    public class BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter(string field, char separator, int index)
            : base(field, separator, index)
        { }
    }


    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS0", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1 | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2)]
    public class BR_EMERALDREPEATERBASEIPADDRESS0_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Replaced by a new instance on every Pack call that finds no selected site; no other
        /// member reads it between calls.
        /// </summary>
        private BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter converter;
        public override void Pack(IField dlField)
        {
            // SelRecord is null when no site is selected, and that choice decides between parsing
            // the site's address and the fallback below.
            IRecord selectedSite = (((dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField).SelRecord);
            if(selectedSite != null)
            {
              IStrField baseIpField = selectedSite.GetField("SLIST_BASEIP") as IStrField;
              String[] baseIPParts = baseIpField.Value.Split('.');
              if (baseIPParts == null || baseIPParts.Length == 0)
              {
                  // The message carries the field's full name, the source field, the part index,
                  // the separator and the raw address, so a bad site address can be traced from
                  // the error alone.
                  throw new Exception(string.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_BASEIP", 0, '.', baseIpField.Value));
              }
              // Convert.ToInt32 throws FormatException for an empty or non-numeric part;
              // "abc.1.2.3" fails here.
              dlField.CPValue = Convert.ToInt32(baseIPParts[0], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // With no site selected, the part comes from the converter built for the combined
                // BR_EMERALDREPEATERBASEIPADDRESS field with separator '.' and part index 0, which
                // packs into this same field.
                converter = new BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter("BR_EMERALDREPEATERBASEIPADDRESS", '.', 0);
                converter.Pack(dlField);
            }
        }
    }


    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS1", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1 | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2)]
    public class BR_EMERALDREPEATERBASEIPADDRESS1_Converter : CPIntegerConverter
    {
        private BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter converter;
        public override void Pack(IField dlField)
        {
            IRecord selectedSite = (((dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField).SelRecord);
            if (selectedSite != null)
            {
                IStrField baseIpField = selectedSite.GetField("SLIST_BASEIP") as IStrField;
                String[] baseIPParts = baseIpField.Value.Split('.');
                // Length <= 1 means there is no second part. For example, "10" splits into one
                // string, so a parse error naming index 1 is thrown before index 1 is read.
                if (baseIPParts == null || baseIPParts.Length <= 1)
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_BASEIP", 1, '.', baseIpField.Value));
                }
                dlField.CPValue = Convert.ToInt32(baseIPParts[1], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same fallback as for part 0, with part index 1.
                converter = new BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter("BR_EMERALDREPEATERBASEIPADDRESS", '.', 1);
                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS2", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1 | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2)]
    public class BR_EMERALDREPEATERBASEIPADDRESS2_Converter : CPIntegerConverter
    {
        private BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter converter;
        public override void Pack(IField dlField)
        {
            IRecord selectedSite = (((dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField).SelRecord);
            if (selectedSite != null)
            {
                IStrField baseIpField = selectedSite.GetField("SLIST_BASEIP") as IStrField;
                String[] baseIPParts = baseIpField.Value.Split('.');
                // Needs at least three parts; "10.20" has two and throws here.
                if (baseIPParts == null || baseIPParts.Length <= 2)
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_BASEIP", 2, '.', baseIpField.Value));
                }
                dlField.CPValue = Convert.ToInt32(baseIPParts[2], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                converter = new BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter("BR_EMERALDREPEATERBASEIPADDRESS", '.', 2);
                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS3", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1 | global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2)]
    public class BR_EMERALDREPEATERBASEIPADDRESS3_Converter : CPIntegerConverter
    {
        private BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter converter;
        public override void Pack(IField dlField)
        {
            IRecord selectedSite = (((dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField).SelRecord);
            if (selectedSite != null)
            {
                IStrField baseIpField = selectedSite.GetField("SLIST_BASEIP") as IStrField;
                String[] baseIPParts = baseIpField.Value.Split('.');
                // Needs all four parts; "10.20.30" has three and throws.
                if (baseIPParts == null || baseIPParts.Length <= 3)
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_BASEIP", 3, '.', baseIpField.Value));
                }
                dlField.CPValue = Convert.ToInt32(baseIPParts[3], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Fallback with part index 3, the last part of the combined address.
                converter = new BASE_BR_EMERALDREPEATERBASEIPADDRESS_Converter("BR_EMERALDREPEATERBASEIPADDRESS", '.', 3);
                converter.Pack(dlField);
            }
        }
    }
}
