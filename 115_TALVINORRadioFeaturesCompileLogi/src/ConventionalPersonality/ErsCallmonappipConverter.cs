/*
 * Packs and unpacks the four dotted-decimal octets of three call-monitor application IP addresses
 * in the conventional personality for the LIMA family. Each per-octet converter hands its field to
 * ErsIpaddrConverterUtility.Pack together with four values: the DMR3 system reference name, the
 * system record's IP string field, the combined address field and an octet index from 0 to 3. The
 * combined-address converters are built from the '.' separator and the four octet field names. The
 * position of each name in that array lines up with the index its octet converter passes.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using SharedUtility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Bound to the fourth octet of the first application address; index 3 below picks the last of
    /// the four dot-separated parts.
    /// </summary>
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP1IP3", ProductFamily.LIMA, "")]
    public class ErsCallmonappip1Addr3Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION1_IP", "ERS_CALLMONAPP1IP", 3);
        }
    }


    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP1IP", ProductFamily.LIMA, "")]
    public class ErsCallmonappip1AddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The names are listed in the same order as the indices 0 to 3 that their octet converters
        /// pass to the utility.
        /// </summary>
        public ErsCallmonappip1AddrConverter()
            : base('.', new[] { "ERS_CALLMONAPP1IP0", "ERS_CALLMONAPP1IP1", "ERS_CALLMONAPP1IP2", "ERS_CALLMONAPP1IP3" }) { }
    }


    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP2IP0", ProductFamily.LIMA, "")]
    public class ErsCallmonappip2Addr0Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION2_IP", "ERS_CALLMONAPP2IP", 0);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP2IP1", ProductFamily.LIMA, "")]
    public class ErsCallmonappip2Addr1Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION2_IP", "ERS_CALLMONAPP2IP", 1);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP2IP2", ProductFamily.LIMA, "")]
    public class ErsCallmonappip2Addr2Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION2_IP", "ERS_CALLMONAPP2IP", 2);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP2IP3", ProductFamily.LIMA, "")]
    public class ErsCallmonappip2Addr3Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            // Same call as the other three application-2 octets except for index 3; the source and
            // combined field names stay identical across all four because they read the same
            // address.
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION2_IP", "ERS_CALLMONAPP2IP", 3);
        }
    }


    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP2IP", ProductFamily.LIMA, "")]
    public class ErsCallmonappip2AddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Lists the four application-2 octet fields registered above, in index order.
        /// </summary>
        public ErsCallmonappip2AddrConverter()
            : base('.', new[] { "ERS_CALLMONAPP2IP0", "ERS_CALLMONAPP2IP1", "ERS_CALLMONAPP2IP2", "ERS_CALLMONAPP2IP3" }) { }
    }


    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP3IP0", ProductFamily.LIMA, "")]
    public class ErsCallmonappip3Addr0Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION3_IP", "ERS_CALLMONAPP3IP", 0);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP3IP1", ProductFamily.LIMA, "")]
    public class ErsCallmonappip3Addr1Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION3_IP", "ERS_CALLMONAPP3IP", 1);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP3IP2", ProductFamily.LIMA, "")]
    public class ErsCallmonappip3Addr2Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION3_IP", "ERS_CALLMONAPP3IP", 2);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP3IP3", ProductFamily.LIMA, "")]
    public class ErsCallmonappip3Addr3Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            // Asking for part 3 of a value with fewer than four dot-separated parts fails inside
            // the utility and surfaces as a LegacyCommonException.
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "CALL_MONITOR_APPLICATION3_IP", "ERS_CALLMONAPP3IP", 3);
        }
    }


    [BLValueConverterAttribute("ConventionalPersonality", "ERS_CALLMONAPP3IP", ProductFamily.LIMA, "")]
    public class ErsCallmonappip3AddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public ErsCallmonappip3AddrConverter()
            : base('.', new[] { "ERS_CALLMONAPP3IP0", "ERS_CALLMONAPP3IP1", "ERS_CALLMONAPP3IP2", "ERS_CALLMONAPP3IP3" }) { }
    }
}
