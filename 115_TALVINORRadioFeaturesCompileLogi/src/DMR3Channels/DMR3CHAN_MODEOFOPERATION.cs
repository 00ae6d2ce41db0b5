using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    /// <summary>
    /// Converter defined for DMR3CHAN_MODEOFOPERATION field as per radio features.
    /// </summary>
    [BLValueConverter("DMR3Channels", "DMR3CHAN_MODEOFOPERATION", ProductFamily.DM5, "14.00.00")]
    //This Converter is defined for the Field DMR3CHAN_MODEOFOPERATION as per Radio Features
    public class DMR3CHAN_MODEOFOPERATION : CPListConverter
    {
        /// <summary>
        /// Turns on the base converter's CPValue check when packing this list field, if it is a
        /// non-CP field.
        /// </summary>
        public DMR3CHAN_MODEOFOPERATION()
        {
            this.checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
