/*
 * Packs the CP_RFCOMONENTROLE list value for the EMERALD_DEVICES family from 08.00.00 on. The base
 * list packing runs first, and a SINGLESLOTDATAREVERT result is kept as it is. Otherwise, for a
 * record where IsCapmaxChannel holds and the DMR3_CHANNELS reference selects a channel, the role
 * comes from that channel's type and DMR3CHAN_CCCAPABLE flag and replaces the base result. Records
 * without such a channel are packed by the base class a second time.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;
    using System;

    /// <summary>
    /// CP_RFCOMONENTROLE in N.8.50 Timing
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_RFCOMONENTROLE.ElementName, ProductFamily.EMERALD_DEVICES, "08.00.00")]
    public class CpRfcomonentroleNewConverter : CPListConverter
    {
        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="dlField">dlField</param>
        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
            int cpValue = Convert.ToInt32(dlField.CPValue);
            // An already packed single-slot data revert role takes precedence over the
            // channel-derived mapping below.
            if (cpValue == CP_RFCOMONENTROLE_Lov.SINGLESLOTDATAREVERT.Value)
            {
                return;
            }

            var parent = dlField.Parent.Cast<IRecord>();
            IRecord sitesetchann = null;
            if (parent.IsCapmaxChannel())
            {
                // SelRecord is null when no channel is selected, which leaves sitesetchann null so
                // the base packing at the end applies.
                sitesetchann = parent.GetFieldNotNull<IRefField>(BlElementsConst.DMR3_CHANNELS.ElementName).SelRecord;
            }

            if (sitesetchann != null)
            {
                var channelMode = sitesetchann.GetFieldNotNull<IListField>(BlElementsConst.DMR3Channel.DMR3CHAN_TYPE).Value;
                var increasedCapFlag = sitesetchann.GetFieldNotNull<IBoolField>(BlElementsConst.DMR3Channel.DMR3CHAN_CCCAPABLE).Value;
                if (channelMode == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    // Voice channels split on the DMR3CHAN_CCCAPABLE flag: true gives
                    // CANDIDATECONTROLCHANNE and false gives TRAFFICCHANNEL.
                    dlField.CPValue = increasedCapFlag ? CP_RFCOMONENTROLE_Lov.CANDIDATECONTROLCHANNE.Value : CP_RFCOMONENTROLE_Lov.TRAFFICCHANNEL.Value;
                }
                else if (channelMode == DMR3CHANTYPE_Lov.REVERT_CHAN.Key)
                {
                    dlField.CPValue = CP_RFCOMONENTROLE_Lov.DATAREVERT.Value;
                }
                else if (channelMode == DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key)
                {
                    dlField.CPValue = CP_RFCOMONENTROLE_Lov.SINGLESLOTDATAREVERT.Value;
                }
                else
                {
                    // Any channel type not matched above maps to SIMULCASTSECONDARYREPEATER.
                    dlField.CPValue = CP_RFCOMONENTROLE_Lov.SIMULCASTSECONDARYREPEATER.Value;
                }

                // Returning here keeps the base packing below from overwriting the derived role.
                return;
            }

            base.Pack(dlField);
        }
    }
}
