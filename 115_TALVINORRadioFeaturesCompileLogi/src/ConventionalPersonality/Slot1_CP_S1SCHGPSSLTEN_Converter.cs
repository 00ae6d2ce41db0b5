/*
 * Packs the boolean CP_S1SCHGPSSLTEN from the type of the selected channel. The channel is
 * consulted only when the sibling CP_PERSTYPE is the DMR3TRUNKING key and the parent's
 * CP_DMR3Channels reference has a selection; otherwise the CPBoolConverter base packs the field's
 * own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_S1SCHGPSSLTEN", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class Slot1_CP_S1SCHGPSSLTEN_Converter : CPBoolConverter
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
            if (dmr3Channel != null)
            {
                string type = (dmr3Channel.GetField("DMR3CHAN_TYPE") as IListField).Value;

                // A voice channel packs false and any other DMR3CHAN_TYPE packs true;
                // DMR3CHAN_CCCAPABLE plays no part here.
                if(type == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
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
