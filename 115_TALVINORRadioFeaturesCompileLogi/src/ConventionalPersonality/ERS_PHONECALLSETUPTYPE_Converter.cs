/*
 * Packs the phone-call setup flag from the first record of the top-level DMR3Systems set, mapping
 * that system's DMR3SYS_PHONECALLSYSTEMTYPE list choice to its CP value through the list's value
 * choice map. Unpacking is inherited from the boolean converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "ERS_PHONECALLSETUPTYPE", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1, "19.00.00")]
    [BLValueConverter("ConventionalPersonality", "ERS_PHONECALLSETUPTYPE", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2, "06.00.00")]
    public class ERS_PHONECALLSETUPTYPE_Converter : CPBoolConverter
    {        
        public override void Pack(IField dlField)
        {            
            IRecord dmr3System = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // Preset to 0 so the field still gets a value when the first DMR3Systems entry is
            // null.
            dlField.CPValue = 0;
            if(dmr3System != null)
            {
                IListField listField = dmr3System.GetField("DMR3SYS_PHONECALLSYSTEMTYPE") as IListField;
                dlField.CPValue = listField.ValueChoiceMap.FindCPValueByStringValue(listField.Value);
            }
        }
    }
}
