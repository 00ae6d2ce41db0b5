/*
 * Packs the list field CP_CHANPRELEVEL as a CP value found by string in a choice map. The string
 * comes from DMR3CHAN_VOICECHPRELEVEL on the channel selected in the parent's CP_DMR3Channels
 * reference, or from this field itself when nothing is selected.
 */
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_CHANPRELEVEL", ProductFamily.MCS5K, "17.00.00")]

    [BLValueConverter(nameof(ConventionalPersonality), "CP_CHANPRELEVEL", ProductFamily.CDM, "03.00.00")]
    public class CP_CHANPRELEVEL_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField field = (((INode)dlField).Parent as IRecord).GetField("CP_DMR3Channels") as IRefField;
            IRecord cpEmerald = field.SelRecord;
            if (field.SelRecord != null)
            {
                IListField type = cpEmerald.GetField("DMR3CHAN_VOICECHPRELEVEL") as IListField;
                // The lookup runs through the source field's own ValueChoiceMap, so the channel
                // record's choices decide the packed number.
                dlField.CPValue = type.ValueChoiceMap.FindCPValueByStringValue(type.Value);
            }
            else
            {
                IListField source = dlField as IListField;
                // The fallback does the same lookup itself, using this field's map and its
                // culture-insensitive string, rather than calling base.Pack.
                dlField.CPValue = source.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }
        }
    }
}
