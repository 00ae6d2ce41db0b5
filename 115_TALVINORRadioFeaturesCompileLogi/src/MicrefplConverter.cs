using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// RC_AMICREFPL / RC_DMICREFPL Value converter.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_AMICREFPL", ProductFamily.All, "")]
    [BLValueConverter("GeneralSettings", "RC_DMICREFPL", ProductFamily.All, "")]
    public class MicrefplConverter : ExpressionConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MicrefplConverter" /> class.
        /// </summary>
        public MicrefplConverter()
        {
            // The value sits in the bits from bit 21 upwards of the stored integer. For example, 3
            // packs as 6291456 and unpacks back to 3.
            GUI2CP = new ConvertInteger(value => value << 21);
            CP2GUI = new ConvertInteger(value => value >> 21);
        }
    }
}
