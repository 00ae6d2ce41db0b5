using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

/// <summary>
/// Not exactly equal to RESERVE_BYTE_AB_32(3:2), RESERVE_BYTE_AB_42(3:2),
/// RESERVE_BYTE_AB_52(3:2), because these encodings contain other
/// configuration data.  
///     8 Bit value * 65536, should display as int on gui side.
/// </summary>
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_EXTCMICMIDYR", ProductFamily.XPR_7000_SPECIAL, "")]
    [BLValueConverter("GeneralSettings", "RC_INTMICMIDYR", ProductFamily.XPR_7000_SPECIAL, "")]
    [BLValueConverter("GeneralSettings", "RC_EXTNCMICMIDYR", ProductFamily.XPR_7000_SPECIAL, "")]
    public class MicmidyrConverter: ExpressionConverter
    {
        public MicmidyrConverter()
            :base()
        {
            // Transfer the value as int by byteLeftShift(16).
            GUI2CP = value => value << 16;
            // Shifts by 16 both ways, so a GUI value of 3 is stored as 196608. Only bits from 16
            // upward survive unpacking.
            CP2GUI = value => value >> 16;
        }
    }
}
