/*
 * Maps the subnet mask between one dotted string and four integer parts. CP_SUBSETMASK_Converter,
 * registered for CP_EMERALDSUBNETMASK, is built on the unpack-only concatenating base with '.' and
 * the part fields CP_SUBSETMASK0 to CP_SUBSETMASK3. Each part converter packs one integer: the nth
 * dot-separated part of SLIST_SUBSETMASK when the parent's CP_DMR3Sites reference has a selected
 * site, or else through a BASE_CP_SUBSETMASK_Converter aimed at CP_EMERALDSUBNETMASK with the same
 * index. The four part classes differ only in that index and its bounds check.
 */
using System;
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_EMERALDSUBNETMASK", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_SUBSETMASK Converter to support E4K compiling
    /// </summary>
    public class CP_SUBSETMASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The names run in part order 0 to 3, matching the index used by each part converter
        /// below.
        /// </summary>
        public CP_SUBSETMASK_Converter() : base('.', new string[] { "CP_SUBSETMASK0", "CP_SUBSETMASK1", "CP_SUBSETMASK2", "CP_SUBSETMASK3" })
        {
        }
    }

    /// <summary>
    /// Wraps the pack-only concatenating base so one indexed piece of another field can be packed;
    /// the fourth base argument is always null.
    /// </summary>
    public class BASE_CP_SUBSETMASK_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public BASE_CP_SUBSETMASK_Converter(string field, char separator, int index) : base(field, separator, index, null)
        {
        }
    }

    /// <summary>
    /// Part 0 packs the first dot-separated number.
    /// </summary>
    [BLValueConverter(nameof(ConventionalPersonality), "CP_SUBSETMASK0", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_SUBSETMASK0 Converter to support E4K compiling
    /// </summary>
    public class CP_SUBSETMASK0_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Replaced by a new instance on each fallback call to Pack and used only within that call.
        /// </summary>
        private BASE_CP_SUBSETMASK_Converter converter;
        /// <summary>
        /// Only the parent's CP_DMR3Sites reference decides the source; the personality type is not
        /// checked.
        /// </summary>
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_SUBSETMASK") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                if (parts == null || parts.Length == 0)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_SUBSETMASK", 0, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[0], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Without a selected site the part is delegated to the pack-only base with
                // CP_EMERALDSUBNETMASK and index 0.
                converter = new BASE_CP_SUBSETMASK_Converter("CP_EMERALDSUBNETMASK", '.', 0);

                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter(nameof(ConventionalPersonality), "CP_SUBSETMASK1", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_SUBSETMASK1 Converter to support E4K compiling
    /// </summary>
    public class CP_SUBSETMASK1_Converter : CPIntegerConverter
    {
        private BASE_CP_SUBSETMASK_Converter converter;
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_SUBSETMASK") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                // Needs at least two parts: "255.255" packs 255, while "255" throws with index 1
                // in the message.
                if (parts == null || parts.Length <= 1)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_SUBSETMASK", 1, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[1], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same delegation as part 0, with index 1.
                converter = new BASE_CP_SUBSETMASK_Converter("CP_EMERALDSUBNETMASK", '.', 1);

                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter(nameof(ConventionalPersonality), "CP_SUBSETMASK2", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_SUBSETMASK2 Converter to support E4K compiling
    /// </summary>
    public class CP_SUBSETMASK2_Converter : CPIntegerConverter
    {
        private BASE_CP_SUBSETMASK_Converter converter;
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_SUBSETMASK") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                if (parts == null || parts.Length <= 2)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_SUBSETMASK", 2, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[2], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same delegation, with index 2.
                converter = new BASE_CP_SUBSETMASK_Converter("CP_EMERALDSUBNETMASK", '.', 2);

                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter(nameof(ConventionalPersonality), "CP_SUBSETMASK3", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_SUBSETMASK3 Converter to support E4K compiling
    /// </summary>
    public class CP_SUBSETMASK3_Converter : CPIntegerConverter
    {
        private BASE_CP_SUBSETMASK_Converter converter;
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_SUBSETMASK") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                // Needs all four parts: "255.255.0" has three and throws here; parts beyond the
                // fourth are ignored.
                if (parts == null || parts.Length <= 3)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_SUBSETMASK", 3, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[3], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same delegation, with index 3.
                converter = new BASE_CP_SUBSETMASK_Converter("CP_EMERALDSUBNETMASK", '.', 3);

                converter.Pack(dlField);
            }
        }
    }
}
