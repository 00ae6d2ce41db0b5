/*
 * UnPack-only converter that sets the list value by finding the choice whose CP value matches the
 * sibling CP_RXTPLFREQ CP value, converted to an integer with the invariant culture.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_RXTPLCODE", ProductFamily.StudentHosp , "")]
    public class CP_RXTPLCODE_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IDecimalField rxTplFreq = dlField.GetSibling("CP_RXTPLFREQ") as IDecimalField;
            string stringValue = (dlField as IListField).ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(rxTplFreq.CPValue, NumberFormatInfo.InvariantInfo));
            // When no choice has that CP value, the lookup returns the ChoiceNotFound key, and the
            // field gets the blank-value key instead.
            if (BLElementsConst.ChoiceNotFound.Key == stringValue)
            {
                (dlField as IListField).Value = CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                (dlField as IListField).Value = stringValue;
            }
        }
    }
}
