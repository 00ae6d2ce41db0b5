/*
 * Packs CP_RFCOMONENTROLE for SLTR_SPECIAL within the attribute's version range. When the parent
 * passes IsCapmaxChannel and a DMR3 channel is selected, the role is chosen from that channel's
 * type and CC-capable flag. Otherwise the base list packing is used. Unpacking is left to
 * CPListConverter.
 */
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_RFCOMONENTROLE
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_RFCOMONENTROLE", ProductFamily.SLTR_SPECIAL, "00.00.00-08.00.00")]
    public class CpRfcomonentroleConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord conventionalSetRecord = dlField.Parent.Cast<IRecord>();
            IRecord dmr3ChannelRecord = null;

            // Outside such a channel, dmr3ChannelRecord stays null and the field's own choice is
            // packed.
            if (conventionalSetRecord.IsCapmaxChannel())
            {
                dmr3ChannelRecord = conventionalSetRecord.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }

            if (dmr3ChannelRecord != null)
            {
                var chanType = dmr3ChannelRecord.GetFieldNotNull<IListField>("DMR3CHAN_TYPE").Value;
                var cccapable = dmr3ChannelRecord.GetFieldNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value;

                // Got channel type, then check the CC capable property
                if (chanType == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    // A voice channel packs as CANDIDATECONTROLCHANNE when DMR3CHAN_CCCAPABLE is
                    // true, and as TRAFFICCHANNEL when it is false.
                    dlField.CPValue = cccapable ? CP_RFCOMONENTROLE_Lov.CANDIDATECONTROLCHANNE.Value : CP_RFCOMONENTROLE_Lov.TRAFFICCHANNEL.Value;
                }
                else if (chanType == DMR3CHANTYPE_Lov.REVERT_CHAN.Key)
                {
                    // A revert channel packs as DATAREVERT, regardless of the CC-capable flag.
                    dlField.CPValue = CP_RFCOMONENTROLE_Lov.DATAREVERT.Value;
                }
                else
                {
                    // Can not get anything good from the DMR3 channel. Lets go with single slot data
                    dlField.CPValue = CP_RFCOMONENTROLE_Lov.SINGLESLOTDATAREVERT.Value;
                }
            }
            else
            {
                // This branch is also taken when the reference exists but has no selected record.
                base.Pack(dlField);
            }
        }
    }

}
