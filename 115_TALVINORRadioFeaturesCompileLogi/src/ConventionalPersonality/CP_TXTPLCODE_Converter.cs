/*
 * TX counterpart of the RX code converter: UnPack sets the list value from the sibling
 * CP_TXTTPLFREQ CP value matched against the choices' CP values. Pack is inherited from
 * CPListConverter.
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
    [BLValueConverterAttribute("ConventionalPersonality", "CP_TXTPLCODE", ProductFamily.StudentHosp, "")]
    public class CP_TXTPLCODE_Converter : CPListConverter
    {
        public CP_TXTPLCODE_Converter()
        {
            // Clears the inherited checkCPValueForUnpack flag. UnPack reads the sibling
            // frequency's CP value, not this field's own.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField txTplFreq = dlField.GetSibling("CP_TXTTPLFREQ") as IDecimalField;
            string stringValue = (dlField as IListField).ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(txTplFreq.CPValue, NumberFormatInfo.InvariantInfo));
            // An unmatched frequency falls back to the blank-value key taken from the RX code
            // list.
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
