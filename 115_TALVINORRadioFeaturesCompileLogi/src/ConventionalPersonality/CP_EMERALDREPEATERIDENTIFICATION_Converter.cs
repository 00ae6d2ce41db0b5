/*
 * Packs and unpacks the repeater identification integer only for personalities whose CP_PERSTYPE
 * list value is DMR3 trunking. For every other personality type the field is forced to 1, written
 * as the CP value on pack and as the user-facing value on unpack, and the base integer conversion
 * is not called.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_EMERALDREPEATERIDENTIFICATION", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1)]
    [BLValueConverter("ConventionalPersonality", "CP_EMERALDREPEATERIDENTIFICATION", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2, "03.00.00")]
    public class CP_EMERALDREPEATERIDENTIFICATION_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            //DMR III System
            IListField listField = (dlField.Parent as IRecord).GetField("CP_PERSTYPE") as IListField;
            // Compares list keys, not CP values, so any key other than DMR3TRUNKING returns here
            // before base.Pack runs.
            if(listField.Value != CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                dlField.CPValue = 1;
                return;
            }
            base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            IListField listField = (dlField.Parent as IRecord).GetField("CP_PERSTYPE") as IListField;
            if (listField.Value != CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                (dlField as IIntegerField).Value = 1;
                return;
            }
            base.UnPack(dlField);
        }
        
    }
}
