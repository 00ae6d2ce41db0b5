/*
 * Maps the route gateway IP between one dotted string and four integer parts.
 * CP_ROUTEGATEWAYIP_Converter, registered for CP_EMERALDROUTEGATEWAYIP, is built on the
 * unpack-only concatenating base with '.' and the four part fields CP_ROUTEGATEWAYIP0 to
 * CP_ROUTEGATEWAYIP3. Each part converter packs one integer: the nth dot-separated part of
 * SLIST_ROUTEGATEWAYIP when the parent's CP_DMR3Sites reference has a selected site, or else
 * through a BASE_CP_ROUTEGATEWAYIP_Converter aimed at CP_EMERALDROUTEGATEWAYIP with the same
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
    [BLValueConverter(nameof(ConventionalPersonality), "CP_EMERALDROUTEGATEWAYIP", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_ROUTEGATEWAYIP Converter to support E4K compiling
    /// </summary>
    public class CP_ROUTEGATEWAYIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The names are listed in part order 0 to 3, matching the index each part converter below
        /// uses.
        /// </summary>
        public CP_ROUTEGATEWAYIP_Converter() : base('.', new string[] { "CP_ROUTEGATEWAYIP0", "CP_ROUTEGATEWAYIP1", "CP_ROUTEGATEWAYIP2", "CP_ROUTEGATEWAYIP3" })
        {
        }
    }

    /// <summary>
    /// Wraps the pack-only concatenating base so a part converter can pack one indexed piece of
    /// another field; the fourth base argument is always passed as null.
    /// </summary>
    public class BASE_CP_ROUTEGATEWAYIP_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public BASE_CP_ROUTEGATEWAYIP_Converter(string field, char separator, int index) : base(field, separator, index, null)
        {
        }
    }

    /// <summary>
    /// Part 0 packs the first dot-separated number.
    /// </summary>
    [BLValueConverter(nameof(ConventionalPersonality), "CP_ROUTEGATEWAYIP0", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_ROUTEGATEWAYIP0 Converter to support E4K compiling
    /// </summary>
    public class CP_ROUTEGATEWAYIP0_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Assigned a new instance on each fallback call to Pack and used only within that call.
        /// </summary>
        private BASE_CP_ROUTEGATEWAYIP_Converter converter;
        /// <summary>
        /// Reads only the parent's CP_DMR3Sites reference; no personality-type check is made,
        /// unlike the channel converters.
        /// </summary>
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_ROUTEGATEWAYIP") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                if (parts == null || parts.Length == 0)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_ROUTEGATEWAYIP", 0, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[0], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Without a selected site the part is delegated to the pack-only base with
                // CP_EMERALDROUTEGATEWAYIP and index 0.
                converter = new BASE_CP_ROUTEGATEWAYIP_Converter("CP_EMERALDROUTEGATEWAYIP", '.', 0);

                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter(nameof(ConventionalPersonality), "CP_ROUTEGATEWAYIP1", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_ROUTEGATEWAYIP1 Converter to support E4K compiling
    /// </summary>
    public class CP_ROUTEGATEWAYIP1_Converter : CPIntegerConverter
    {
        private BASE_CP_ROUTEGATEWAYIP_Converter converter;
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_ROUTEGATEWAYIP") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                // Needs at least two parts: "10.20" passes and packs 20, while "10" throws with
                // index 1 in the message.
                if (parts == null || parts.Length <= 1)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_ROUTEGATEWAYIP", 1, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[1], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same delegation as part 0, with index 1.
                converter = new BASE_CP_ROUTEGATEWAYIP_Converter("CP_EMERALDROUTEGATEWAYIP", '.', 1);

                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter(nameof(ConventionalPersonality), "CP_ROUTEGATEWAYIP2", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_ROUTEGATEWAYIP2 Converter to support E4K compiling
    /// </summary>
    public class CP_ROUTEGATEWAYIP2_Converter : CPIntegerConverter
    {
        private BASE_CP_ROUTEGATEWAYIP_Converter converter;
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_ROUTEGATEWAYIP") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                if (parts == null || parts.Length <= 2)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_ROUTEGATEWAYIP", 2, '.', srcBasicFeature.Value));
                dlField.CPValue = Convert.ToInt32(parts[2], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same delegation, with index 2.
                converter = new BASE_CP_ROUTEGATEWAYIP_Converter("CP_EMERALDROUTEGATEWAYIP", '.', 2);

                converter.Pack(dlField);
            }
        }
    }

    [BLValueConverter(nameof(ConventionalPersonality), "CP_ROUTEGATEWAYIP3", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    /// <summary>
    /// CP_ROUTEGATEWAYIP3 Converter to support E4K compiling
    /// </summary>
    public class CP_ROUTEGATEWAYIP3_Converter : CPIntegerConverter
    {
        private BASE_CP_ROUTEGATEWAYIP_Converter converter;
        public override void Pack(IField dlField)
        {
            //this converter used only when US wants to support E4K backward compiling
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                //Source classic
                IStrField srcBasicFeature = CP_Emerald.GetField("SLIST_ROUTEGATEWAYIP") as IStrField;

                //Parse to get right value
                string[] parts = srcBasicFeature.Value.Split('.');

                // Needs all four parts: "10.20.30" has only three, so this throws; parts beyond
                // the fourth, as in "1.2.3.4.5", are ignored.
                if (parts == null || parts.Length <= 3)
                    throw new Exception(String.Format(CultureInfo.InvariantCulture, "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, "SLIST_ROUTEGATEWAYIP", 3, '.', srcBasicFeature.Value));
                // A non-numeric part such as "x" fails inside Convert.ToInt32 rather than at the
                // check above.
                dlField.CPValue = Convert.ToInt32(parts[3], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Same delegation, with index 3.
                converter = new BASE_CP_ROUTEGATEWAYIP_Converter("CP_EMERALDROUTEGATEWAYIP", '.', 3);

                converter.Pack(dlField);
            }
        }
    }
}
