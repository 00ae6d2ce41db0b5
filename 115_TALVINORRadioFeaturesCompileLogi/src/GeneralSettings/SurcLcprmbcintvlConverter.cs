/*
 * Converts SURC_LCPRMBCINTVL with an offset of 9 steps of 60: the GUI value is the CP value times
 * 60 plus 540, and packing reverses this.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Converter for SURC_LCPRMBCINTVL
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.SURC_LCPRMBCINTVL, (ProductFamily)8374, "")]
    public class SurcLcprmbcintvlConverter : ExpressionConverter
    {
        /// <summary>
        /// Converter for SURC_LCPRMBCINTVL
        /// </summary>
        public SurcLcprmbcintvlConverter()
        {
            CP2GUI = new ConvertInteger(value => value * 60 + 9 * 60);
            // For example, GUI 720 packs as (720 - 540) / 60 = 3, and CP 0 unpacks as 540.
            GUI2CP = new ConvertInteger(value => (value - 9 * 60) / 60);
        }
    }
}
