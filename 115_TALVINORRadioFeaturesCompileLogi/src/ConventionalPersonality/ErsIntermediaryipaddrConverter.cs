/*
 * Packs the four octets of the intermediary IP address for LIMA and unpacks the whole address.
 * Each octet converter passes the DMR3 system reference, the system record's DMR3SYS_CONTROLLER_IP
 * and the combined ERS_EMERALDINTERMEDIARYIP field to ErsIpaddrConverterUtility.Pack with its own
 * index. A selected system therefore makes every octet follow the controller address. With none
 * selected, each octet is split out of the combined field.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality {
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_INTERMEDIARYIP0", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsIntermediaryipaddr0Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "DMR3SYS_CONTROLLER_IP", "ERS_EMERALDINTERMEDIARYIP",0);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_INTERMEDIARYIP1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsIntermediaryipaddr1Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "DMR3SYS_CONTROLLER_IP", "ERS_EMERALDINTERMEDIARYIP", 1);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_INTERMEDIARYIP2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsIntermediaryipaddr2Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "DMR3SYS_CONTROLLER_IP",
                "ERS_EMERALDINTERMEDIARYIP", 2);
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "ERS_INTERMEDIARYIP3", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsIntermediaryipaddr3Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ErsIpaddrConverterUtility.Pack(dlField, "CP_DMR3SYSTEM", "DMR3SYS_CONTROLLER_IP", "ERS_EMERALDINTERMEDIARYIP", 3);
        }
    }


    /// <summary>
    /// Registered under ERS_EMERALDINTERMEDIARYIP, the same name the octet converters use as their
    /// fallback source, while its own parts are the fields ERS_INTERMEDIARYIP0 to
    /// ERS_INTERMEDIARYIP3.
    /// </summary>
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDINTERMEDIARYIP", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LIMA, "")]
    public class ErsIntermediaryipaddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public ErsIntermediaryipaddrConverter()
            : base('.', new[] { "ERS_INTERMEDIARYIP0", "ERS_INTERMEDIARYIP1", "ERS_INTERMEDIARYIP2", "ERS_INTERMEDIARYIP3" }) { }
    }
}
