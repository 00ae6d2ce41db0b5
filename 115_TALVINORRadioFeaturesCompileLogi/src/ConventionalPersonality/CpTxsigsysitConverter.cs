/*
 * Packs the signalling-system reference for both CP_TXSIGSYSIT and CP_RXSIGSYSIT. On P25_DMR_Conv
 * channels, the reference is forced to the first record of the top-level SignalingSystems record
 * set. Other channels use the standard BLRefFieldConverter packing.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY, 
        "CP_TXSIGSYSIT",
        ProductFamily._P25_TRBO)]
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY, 
        "CP_RXSIGSYSIT",
        ProductFamily._P25_TRBO)]
    public class CpTxsigsysitConverter : BLRefFieldConverter
    {
        public override void Pack(IField dlField) 
        {
            var fd_refferingSet = dlField.Cast<IRefField>();
            IRecSet signallingSetTopLevel = dlField.GetRecSetOfTopLevel("SignalingSystems");
            if (dlField.IsInChannel(ChannelTypes.P25_DMR_Conv))
            {
                // Index 0 is used whatever record the field currently refers to.
                base.Pack(fd_refferingSet, signallingSetTopLevel[0]);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
