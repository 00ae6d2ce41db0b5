/*
 * Packs the phone call setup type from the DMR3SYS_PHONECALLSYSTEMTYPE choice of the first
 * top-level DMR3Systems record, not from a sibling reference.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality {
	[BLValueConverterAttribute("ConventionalPersonality", "ERS_PHONECALLSETUPTYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "19.00.00")]
	[BLValueConverterAttribute("ConventionalPersonality","ERS_PHONECALLSETUPTYPE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "06.00.00")]
	public class ErsPhonecallsetuptypeConverter : CPBoolConverter {
        public override void Pack(IField dlField) {
            IRecord sysConRecord = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // The value stays 0 when that first record is null.
            dlField.CPValue = 0;

            if (sysConRecord != null) {
                // sys controller exists, directly use its value 
                IListField sysConField = sysConRecord.GetFieldNotNull<IListField>("DMR3SYS_PHONECALLSYSTEMTYPE");
                // Although the class derives from a bool converter, the packed value is whatever
                // number the system field's choice map gives.
                dlField.CPValue = sysConField.ValueChoiceMap.FindCPValueByStringValue(sysConField.Value);
            }
        }
    }
}
