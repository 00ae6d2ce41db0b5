/*
 * Registers the integer converter for the DMR3 channel ID on DM5 and enables its CP-value check
 * for non-CP fields when packing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    [BLValueConverter("DMR3Channels", "DMR3CHAN_CHANNELID", ProductFamily.DM5)]
    public class DMR3CHAN_CHANNELID : CPIntegerConverter
    {
        public DMR3CHAN_CHANNELID()
        {
            this.checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
