/*
 * Unpacks the transmit tone code list by reading the device value of the sibling CP_TXTTPLFREQ
 * rather than this field's own. It then selects the list choice whose CP value matches that
 * number. Packing is inherited from CPListConverter.
 */
using System;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_TXTPLCODE",
        ProductFamily._P25_TRBO)]
    public class CpTxtplcodeConverter : CPListConverter
    {
        public CpTxtplcodeConverter()
            : base()
        {
            // UnPack below never reads this field's own CP value, so the inherited
            // checkCPValueForUnpack flag is cleared.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField fd_refferingSet = dlField.GetSiblingNotNull<IDecimalField>("CP_TXTTPLFREQ");
            // The sibling's CP value is in tenths, as CpTxttplfreqConverter scales it. For
            // example, 670 stands for 67.0, and 670 is the key looked up in the choice map.
            var cpValue = Convert.ToInt32(fd_refferingSet.CPValue, NumberFormatInfo.InvariantInfo);
            var strValue = dlField.Cast<IListField>().ValueChoiceMap.FindStringValueByCPValue(cpValue);
            // An unmatched code falls back to the blank choice instead of failing the unpack.
            if (BlElementsConst.ChoiceNotFound.Key == strValue)
            {
                // Use default value
                dlField.Cast<IListField>().Value = CP_RXTPLCODE_Lov.ID_BLANK_VALUE.Key;
            }
            else
            {
                dlField.Cast<IListField>().Value = strValue;
            }
        }
    }
}
