/*
 * Packs the slot 1 flag from the linked DMR3 channel's type when IsCapmaxChannel holds and a DMR3
 * channel is selected. Otherwise, the base boolean converter packs the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_S1SCHGPSSLTEN", ProductFamily.APX_SERIES)]
    public class Slot1CpS1SchgpssltenConverter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord currentSycset = dlField.Parent.Cast<IRecord>();
            IRecord dmr3Channel = null;
            if (currentSycset.IsCapmaxChannel())
            {
                dmr3Channel = currentSycset.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }

            // Even when IsCapmaxChannel holds, having no DMR3 channel selected means the base
            // value is used.
            if (dmr3Channel != null)
            {
                string channelType = dmr3Channel.GetFieldNotNull<IListField>("DMR3CHAN_TYPE").Value;
                // A voice channel packs false, and every other DMR3CHAN_TYPE value packs true.
                if (channelType == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    dlField.CPValue = false;
                }
                else
                {
                    dlField.CPValue = true;
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
