/*
 * Packs a list CP value from one of two sources. When the sibling CP_DMR3SYSTEM reference has a
 * selected record, the value comes from that record's DMR3SYS_INDIVADULEVOICECALLTYPE choice.
 * Otherwise it comes from this field's own choice. UnPack is inherited from CPListConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDINDIVIDUALVOICECALLTYPE", ProductFamily.Commander3500I, "")] // 16
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDINDIVIDUALVOICECALLTYPE", ProductFamily.Commander3500E, "03.00.00")] // 32
    public class ERS_EMERALDINDIVIDUALVOICECALLTYPE_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = 0;//For DMR3 site
            IRefField cP_DMR3SYSTEM = ((((INode)dlField).Parent) as IRecord).GetField("CP_DMR3SYSTEM") as IRefField;
            // The reference is read through the record that owns this field.
            IRecord selRecord = cP_DMR3SYSTEM.SelRecord;
            if (cP_DMR3SYSTEM.SelRecord != null)
            {

                IListField dmr3SpecEmerVoice = selRecord.GetField("DMR3SYS_INDIVADULEVOICECALLTYPE") as IListField;
                // The system record's setting overrides the personality's own choice. Its CP value
                // is found by looking up the system field's string value.
                dlField.CPValue = dmr3SpecEmerVoice.ValueChoiceMap.FindCPValueByStringValue(dmr3SpecEmerVoice.Value);
            }
            else
            {
                IListField emerEnumerate = dlField as IListField;
                // Without a referenced system, the culture-insensitive string of this field is
                // looked up in its own choice map.
                dlField.CPValue = emerEnumerate.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }
        }
    }
}
