/*
 * Restores a repeater list field from the raw codeplug value of its sibling CP_INTRPTMSGDLY
 * integer; nothing is packed back. A raw value of 2 selects the list entry whose codeplug value is
 * 150. Any other raw value r selects the entry for r * Step + Min, using that sibling's Step and
 * Min.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_INTRPTMSGDLY_RPTR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class CP_INTRPTMSGDLY_RPTR_Converter : UnpackOnlyConverter
    {
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            IListField listField = this.ConvertTo<IListField>(dlField);

            IIntegerField intRptMsgDlyField = dlField.GetSibling("CP_INTRPTMSGDLY") as IIntegerField;

            // For example, with Step 5 and Min 0, a raw 4 looks up entry 20, while a raw 2 skips
            // the formula.
            if (Convert.ToInt32(intRptMsgDlyField.CPValue, NumberFormatInfo.InvariantInfo) == 2)
            {
                listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(150);
            }
            else
            {
                listField.Value = listField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(intRptMsgDlyField.CPValue, NumberFormatInfo.InvariantInfo) * intRptMsgDlyField.Step + intRptMsgDlyField.Min);
            }
        }
    }
}
