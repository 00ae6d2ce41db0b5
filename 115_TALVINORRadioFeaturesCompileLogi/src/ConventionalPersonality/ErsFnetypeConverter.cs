/*
 * Packs the FNE type list value for IRIDIUM and GOLD. When a DMR3 system is selected, its
 * DMR3SYS_FNETYPE choice is mapped to a packed value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_FNETYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "")]
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_FNETYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "")]
    public class ErsFnetypeConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            //Get DMR3System, use ref value to improve performance
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                //sys controller exists, directly use its value 
                IListField sysConField = sysConRecord.GetFieldNotNull<IListField>("DMR3SYS_FNETYPE");
                dlField.CPValue = sysConField.ValueChoiceMap.FindCPValueByStringValue(sysConField.Value);
            }
            else
            {
                // Without a selected system the inherited list packing applies, instead of the
                // explicit choice-map lookup used by the other ERS list converters here.
                base.Pack(dlField);
            }
        }
    }
}
