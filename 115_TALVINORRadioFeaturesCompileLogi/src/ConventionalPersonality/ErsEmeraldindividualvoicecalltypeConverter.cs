/*
 * Packs the individual voice call type for the IRIDIUM and GOLD families. It copies the value from
 * the referenced DMR3 system when one is selected and otherwise uses the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDINDIVIDUALVOICECALLTYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "")]
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDINDIVIDUALVOICECALLTYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "03.00.00")]
    public class ErsEmeraldindividualvoicecalltypeConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = 0;

            //Get DMR3System, use ref value to improve performance
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            // The null-conditional sends both a missing reference field and a reference with no
            // selected record to the fallback branch.
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                //sys controller exists, directly use its value 
                IListField sysConField = sysConRecord.GetFieldNotNull<IListField>("DMR3SYS_INDIVADULEVOICECALLTYPE");
                // The system field's display value is mapped to its packed value through the
                // system field's own choice map.
                dlField.CPValue = sysConField.ValueChoiceMap.FindCPValueByStringValue(sysConField.Value); 
            }
            else
            {
                IListField listField = dlField.Cast<IListField>();
                dlField.CPValue = listField.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }
        }
    }
}
