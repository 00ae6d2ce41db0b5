/*
 * Derives the list value CP_RFCOMONENTROLE from the selected channel when the sibling CP_PERSTYPE
 * is the DMR3TRUNKING key and the parent's CP_DMR3Channels reference has a selection. The role
 * depends on two channel fields, DMR3CHAN_TYPE and DMR3CHAN_CCCAPABLE; otherwise the
 * CPListConverter base packs the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_RFCOMONENTROLE", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class CP_RFCOMONENTROLE_Converter : CPListConverter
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
                bool cccapable = (dmr3Channel.GetField("DMR3CHAN_CCCAPABLE") as IBoolField).Value;

                // Starts as TRAFFICCHANNEL, but both branches below assign it again.
                int? role = CP_RFCOMONENTROLE_Lov.TRAFFICCHANNEL.Value;
                // Worked cases: voice type with DMR3CHAN_CCCAPABLE true gives
                // CANDIDATECONTROLCHANNE; voice type with it false gives TRAFFICCHANNEL; any other
                // type gives DATAREVERT whatever the flag says.
                if (type == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    role = CP_RFCOMONENTROLE_Lov.TRAFFICCHANNEL.Value;
                    if (cccapable == true)
                    {
                        role = CP_RFCOMONENTROLE_Lov.CANDIDATECONTROLCHANNE.Value;
                    }
                }
                else
                {
                    role = CP_RFCOMONENTROLE_Lov.DATAREVERT.Value;
                }
                // The Lov entry's Value is packed directly, with no choice-map lookup.
                dlField.CPValue = role;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
