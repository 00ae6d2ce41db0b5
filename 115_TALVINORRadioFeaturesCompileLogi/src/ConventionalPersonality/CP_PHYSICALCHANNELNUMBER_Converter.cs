/*
 * Packs CP_PHYSICALCHANNELNUMBER as the integer DMR3CHAN_CHANNELID of the channel selected in the
 * parent's CP_DMR3Channels reference. The channel is consulted only when the sibling CP_PERSTYPE
 * equals the DMR3TRUNKING key; for other types or no selection the CPIntegerConverter base packs
 * the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_PHYSICALCHANNELNUMBER", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class CP_PHYSICALCHANNELNUMBER_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord person = ((INode)dlField).Parent as IRecord;

            IListField perType = ((INode)dlField).GetSibling("CP_PERSTYPE") as IListField;

            IRecord dmr3Channel = null;
            if (perType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                dmr3Channel = (person.GetField("CP_DMR3Channels") as IRefField).SelRecord;
            }
            // Null here covers both a non-trunking personality type and an empty channel
            // selection.
            if (dmr3Channel != null)
            {
                dlField.CPValue = (dmr3Channel.GetField("DMR3CHAN_CHANNELID") as IIntegerField).Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
