/*
 * Packs CP_PHYSICALCHANNELNUMBER from DMR3CHAN_CHANNELID of the linked DMR3 channel record. This
 * happens when the parent record passes IsCapmaxChannel and has a selection. Otherwise the base
 * converter packs the field's own integer.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_PHYSICALCHANNELNUMBER", ProductFamily.SLTR_SPECIAL, "")]
    public class CpPhysicalchannelnumberConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord conventionalSetRecord = dlField.Parent.Cast<IRecord>();
            IRecord dmr3ChannelRecord = null;

            if (conventionalSetRecord.IsCapmaxChannel())
            {
                // SelRecord can still be null here, and that case also ends in the base Pack.
                dmr3ChannelRecord = conventionalSetRecord.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }

            if (dmr3ChannelRecord != null)
            {
                dlField.CPValue = dmr3ChannelRecord.GetFieldNotNull<IIntegerField>("DMR3CHAN_CHANNELID").Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }

}
