/*
 * Packs the network model list value for IRIDIUM and GOLD: a selected DMR3 system supplies
 * DMR3SYS_NETWORKMODEL, otherwise the field's own choice is used. Both branches translate a string
 * choice into its packed value through a choice map.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality {
	[BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDNETWORKMODEL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "")]
	[BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDNETWORKMODEL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "03.00.00")]
    public class ErsEmeraldnetworkmodelConverter : CPListConverter {
        public override void Pack(IField dlField) {

            //Get DMR3System, use ref value to improve performance
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                //sys controller exists, directly use its value 
                IListField sysConField = sysConRecord.GetFieldNotNull<IListField>("DMR3SYS_NETWORKMODEL");
                // The lookup uses the system field's map, so the system field's choices decide the
                // packed number.
                dlField.CPValue = sysConField.ValueChoiceMap.FindCPValueByStringValue(sysConField.Value); 
            }
            else
            {
                IListField listField = dlField.Cast<IListField>();
                // The fallback looks up the culture-insensitive string through this field's own
                // map.
                dlField.CPValue = listField.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }

        }
    }
}
