/*
 * Packs and unpacks the digital call type from version 10.00.00, where the list's codeplug value
 * is split across two fields: DU_CALLTYPE keeps the low three bits and DU_CALLTYPEPART2 keeps the
 * rest. A private call over Bluetooth is still the special value PCBT_CPValue. The split comes out
 * right only if DigitalcallsCalltypepart2Converter has packed DU_CALLTYPEPART2 first, because Pack
 * reads that sibling's CPValue.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DigitalCalls
{
    [BLValueConverter("DigitalCalls", "DU_CALLTYPE", ProductFamily.DMR3 | ProductFamily.LTR | ProductFamily.Wolverine | ProductFamily.MNISManagedRadio | ProductFamily.CNISManagedRadio, "10.00.00")]
    public class DigitalcallsCalltypeWithpart2Converter : CPListConverter
    {
        /// <summary>
        /// Pack writes this property, while UnPack and the connect-type converter compare against
        /// DigitalcallsCalltypeConverter.PCBT_CPValue, so both must hold the same number.
        /// </summary>
        public static int PCBT_CPValue { get; set; } = 6;

        public override void Pack(IField dlField)
        {
            var valueField = dlField.Cast<IListField>();
            if (valueField.Value == DU_CALLTYPE_Lov.PC.Key)
            {
                var connectTypeField = dlField.GetSiblingNotNull<IListField>("DU_CONNECTTYPE");
                if (connectTypeField.Value == DU_CONNECTTYPE_Lov.BLUETOOTH.Key)
                {
                    valueField.CPValue = PCBT_CPValue;
                    return;
                }
            }
            else
            {
                var calltypepart2Field = dlField.GetSibling<IIntegerField>("DU_CALLTYPEPART2");
                if (null != calltypepart2Field)
                {
                    var calltypepart2Value = Convert.ToInt32(calltypepart2Field.CPValue, NumberFormatInfo.InvariantInfo);
                    // Example: list CP value 13 (binary 1101) gives part2 13 >> 3 = 1, so 13 ^ (1
                    // << 3) = 5 is stored here. A null part2 CPValue converts to 0 and leaves the
                    // full value unchanged.
                    valueField.CPValue = valueField.ValueChoiceMap.FindCPValueByStringValue(valueField.Value) ^ (calltypepart2Value << 3);
                    return;
                }
            }

            base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            var calltypeValue = Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo);
            var calltypepart2Value = 0;

            if (DigitalcallsCalltypeConverter.PCBT_CPValue == calltypeValue)
            {
                var valueField = dlField.Cast<IListField>();
                valueField.Value = DU_CALLTYPE_Lov.PC.Key;
                // For a private call over Bluetooth, the list's own PC value replaces 6 so that
                // the part2 lookup below resolves to PC.
                calltypeValue = Convert.ToInt32(DU_CALLTYPE_Lov.PC.Value, NumberFormatInfo.InvariantInfo);
            }

            var calltypepart2Field = dlField.GetSibling<IIntegerField>("DU_CALLTYPEPART2");
            if (null != calltypepart2Field)
            {
                calltypepart2Value = Convert.ToInt32(calltypepart2Field.CPValue, NumberFormatInfo.InvariantInfo);
                var callTypeField = dlField.Cast<IListField>();
                if (null != callTypeField)
                {
                    // Rebuilds the full value before the lookup, for example 5 | (1 << 3) = 13.
                    callTypeField.Value = callTypeField.ValueChoiceMap.FindStringValueByCPValue(calltypeValue | (calltypepart2Value << 3));
                }
            }
            else
            {
                base.UnPack(dlField);
            }
        }
    }
}
