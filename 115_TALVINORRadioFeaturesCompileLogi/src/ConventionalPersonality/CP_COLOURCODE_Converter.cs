/*
 * Packs CP_COLORCODE as an integer. The channel is consulted only when the sibling CP_PERSTYPE
 * equals the DMR3TRUNKING key and the parent's CP_DMR3Channels reference has a selected record;
 * DMR3CHAN_COLORCODE is then packed. Any other personality type, or an empty selection, falls back
 * to the CPIntegerConverter base.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_COLORCODE", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class CP_COLOURCODE_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord person = ((INode)dlField).Parent as IRecord;

            IListField perType = ((INode)dlField).GetSibling("CP_PERSTYPE") as IListField;

            IRecord dmr3Channel = null;
            // For any other personality type dmr3Channel stays null, so a selected channel is
            // ignored.
            if (perType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                dmr3Channel = (person.GetField("CP_DMR3Channels") as IRefField).SelRecord;
            }
            if (dmr3Channel != null)
            {
                dlField.CPValue = (dmr3Channel.GetField("DMR3CHAN_COLORCODE") as IIntegerField).Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
