/*
 * Packs CP_RXFREQ through the MhzFrequencyConverter base. When the sibling CP_PERSTYPE is the
 * DMR3TRUNKING key and a channel is selected in the parent's CP_DMR3Channels reference, that
 * channel's decimal DMR3CHAN_RXFREQ goes to the base's two-argument Pack with this field as
 * target; otherwise the one-argument Pack handles the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_RXFREQ", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class CP_RXFREQ_Converter : MhzFrequencyConverter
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
                decimal value = (dmr3Channel.GetField("DMR3CHAN_RXFREQ") as IDecimalField).Value;

                IDecimalField target = dlField as IDecimalField;
                // The target stays this field cast to IDecimalField, so only the source of the
                // value changes.
                base.Pack(target, value);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
