/*
 * Sets the transmit deviation list value from the sibling CP_CHNLBWDTH bandwidth choice. On
 * conventional channels, each known bandwidth key maps to a fixed CP_TXDEV choice, and an unknown
 * key stops the pack with a FailedPack error. Other channel types use the inherited
 * CPListConverter packing.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace  TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_TXDEV",
        ProductFamily._P25_TRBO)]
    public class CpTxdevConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField fd_txdev = dlField.Cast<IListField>();
            IListField fd_chnlbwdth = dlField.GetSiblingNotNull<IListField>("CP_CHNLBWDTH");
            // The bandwidth mapping applies only to conventional channels, and it overrides
            // whatever CP_TXDEV choice is stored.
            if (dlField.IsInChannel(ChannelTypes.Conventional))
            {
                string expectValue = fd_chnlbwdth.Value;
                // STR_12PT5KHZ and STR_12PT5_15_KHZ map to ID2PT5, STR_20KHZ maps to ID4, and
                // STR_25KHZ and STR_25_30_KHZ map to ID5.
                if (expectValue == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key || expectValue == CP_CHNLBWDTH_Lov.STR_12PT5_15_KHZ.Key)
                {
                    Pack(fd_txdev, CP_TXDEV_Lov.ID2PT5.Key);
                }
                else if (expectValue == CP_CHNLBWDTH_Lov.STR_20KHZ.Key)
                {
                    Pack(fd_txdev, CP_TXDEV_Lov.ID4.Key);
                }
                else if (expectValue == CP_CHNLBWDTH_Lov.STR_25KHZ.Key || expectValue == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key)
                {
                    Pack(fd_txdev, CP_TXDEV_Lov.ID5.Key);
                }
                else
                {
                    // Any bandwidth key without a branch here fails every conventional pack, so a
                    // new key in the list needs a mapping.
                    throw new LegacyCommonException(CommonErrorCode.FailedPack,
                       FormattableString.Invariant($"The value of channelBandwidth_kHz <{fd_chnlbwdth.Value}> has not been handled."));
                }
            }
            else
            {
                // Non-conventional channels skip the bandwidth mapping entirely.
                base.Pack(dlField);
            }
        }
    }
}
