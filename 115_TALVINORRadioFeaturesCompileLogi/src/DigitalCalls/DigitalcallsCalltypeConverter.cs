/*
 * Maps the digital call type list to its codeplug value for the 00.00.00-10.00.00 version range,
 * with one special case: a private call over Bluetooth is stored as the single value PCBT_CPValue.
 * Pack writes that value when DU_CALLTYPE is PC and the sibling DU_CONNECTTYPE is BLUETOOTH,
 * otherwise it uses the base list mapping. UnPack turns that value back into PC and leaves all
 * others to the base class.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DigitalCalls
{
    [BLValueConverter("DigitalCalls", "DU_CALLTYPE", ProductFamily.DMR3 | ProductFamily.LTR | ProductFamily.Wolverine | ProductFamily.MNISManagedRadio | ProductFamily.CNISManagedRadio, "00.00.00-10.00.00")]
    public class DigitalcallsCalltypeConverter : CPListConverter
    {
        /// <summary>
        /// Shared and settable, default 6; DigitalcallsConnectiontypeConverter and
        /// DigitalcallsCalltypeWithpart2Converter.UnPack compare against this property.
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

            base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == PCBT_CPValue)
            {
                var list = dlField.Cast<IListField>();
                list.Value = DU_CALLTYPE_Lov.PC.Key;
                return;
            }

            base.UnPack(dlField);
        }
    }
}
