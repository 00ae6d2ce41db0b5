/*
 * Packs ERS_CALLMONAPP1IP2 by handing ErsIpaddrConverterUtility.Pack the CP_DMR3SYSTEM reference
 * name, the CALL_MONITOR_APPLICATION1_IP source field, the ERS_CALLMONAPP1IP name and index 2.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "ERS_CALLMONAPP1IP2",
        ProductFamily.RS_MCD5000)]
    public class ErsCallmonappip1Addr2Converter : CPIntegerConverter 
    {
        public override void Pack(IField dlField) 
        {
            // The IP0 and IP1 converters pass the same arguments except for this final index.
            ErsIpaddrConverterUtility.Pack(dlField,
                "CP_DMR3SYSTEM",
                "CALL_MONITOR_APPLICATION1_IP",
                "ERS_CALLMONAPP1IP", 2);
        }
    }
}
