/*
 * Registers the plain string converter for DMR3 channel aliases on DM5, with one setting changed
 * in its constructor.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    /// <summary>
    /// This Converter is defined for the Field DMR3CHAN_ALIAS
    /// </summary>
    [BLValueConverter("DMR3Channels", "DMR3CHAN_ALIAS", ProductFamily.DM5)]
    public class DMR3CHAN_ALIAS : CPStringConverter
    {
        public DMR3CHAN_ALIAS()
        {
            // Enables the base converter's check of the CP value when packing a non-CP field.
            this.checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
