using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Convert DMR3SYS_RADIO_STUN_STATE for MCM saate
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_RADIO_STUN_STATE", ProductFamily.DMR, "")]
    public class Dmr3SysRadioStunStateConverter : CPIntegerConverter
    {
        /// <summary>
        /// Pack to 0.
        /// </summary>
        public override void Pack(IField dlField)
        {
            // Set the CP value to the default value 0
            dlField.CPValue = 0;
        }
    }
}
