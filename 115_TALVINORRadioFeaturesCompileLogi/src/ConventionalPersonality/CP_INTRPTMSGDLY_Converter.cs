/*
 * Converts a delay between its integer value and a CP step index, where index = (value − Min) /
 * Step. For four personality types, Pack reads the delay from the sibling repeater list's CP value
 * instead of from this field. UnPack always applies the inverse formula to this field.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using System;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_INTRPTMSGDLY", ProductFamily.StudentLpgr, "")]
    public class CP_INTRPTMSGDLY_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField cpIntrptmsgDly = ConvertTo<IIntegerField>(dlField);
            IListField cpIntrptmsgDlyRpt = dlField.GetSibling("CP_INTRPTMSGDLY_RPTR") as IListField;
            IListField cpPersType = dlField.GetSibling("CP_PERSTYPE") as IListField;

            if (cpPersType.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                || cpPersType.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key
                || cpPersType.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key
                || cpPersType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                // A repeater choice whose CP value is 150 is written as index 2 directly,
                // bypassing the formula.
                if (cpIntrptmsgDlyRpt.ValueChoiceMap.FindCPValueByStringValue(cpIntrptmsgDlyRpt.Value) == 150)
                {
                    dlField.CPValue = 2;
                }
                else
                {
                    // Integer division truncates any remainder. For example, with Min 30 and Step
                    // 30, a CP value of 90 gives (90 − 30) / 30 = 2, and 100 also gives 2.
                    dlField.CPValue = (cpIntrptmsgDlyRpt.ValueChoiceMap.FindCPValueByStringValue(cpIntrptmsgDlyRpt.Value) - cpIntrptmsgDly.Min) / cpIntrptmsgDly.Step;
                }
            }
            else
            {
                // All other personality types use this field's own value in the same formula.
                cpIntrptmsgDly.CPValue = (cpIntrptmsgDly.Value - cpIntrptmsgDly.Min) / cpIntrptmsgDly.Step;
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField cpIntrptmsgDly = ConvertTo<IIntegerField>(dlField);
            // Inverse of Pack: index 2 with Step 30 and Min 30 gives 90. The repeater list is not
            // touched here.
            cpIntrptmsgDly.Value = Convert.ToInt32(cpIntrptmsgDly.CPValue, NumberFormatInfo.InvariantInfo) * cpIntrptmsgDly.Step + cpIntrptmsgDly.Min;
        }
    }
}
