/*
 * Converts six MDC and DMR3 emergency duration fields between the editor's value, in steps of 10,
 * and a zero-based step index on the device.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MDCSystems", "MDCSYS_RMDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("MDCSystems", "MDCSYS_EMGRMDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("MDCSystems", "MDCSYS_EMHOTMICRXDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("MDCSystems", "MDCSYS_EMHOTMICTXDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("DMR3EmergencySystems", "DMR3ESCB_EMERGENCYHOTMICRXDURATION", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR)]
    [BLValueConverter("DMR3EmergencySystems", "DMR3ESCB_EMERGENCYHOTMICTXDURATION", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR)]
    public class DurationConverter : ExpressionConverter
    {
        public DurationConverter()
        {
            // Pack divides by 10 and subtracts 1, so an editor value of 30 is stored as 2, and 10
            // is stored as 0.
            GUI2CP = new ConvertInteger((value) => System.Convert.ToInt32((value / 10) - 1));
            // Unpack reverses this: a device value of 2 shows as (2 + 1) * 10 = 30, and 0 shows as
            // 10.
            CP2GUI = new ConvertInteger((value) => (value + 1) * 10);
        }
    }
}
