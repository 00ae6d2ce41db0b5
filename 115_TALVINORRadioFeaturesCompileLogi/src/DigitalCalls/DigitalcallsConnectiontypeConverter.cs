/*
 * Restores DU_CONNECTTYPE on unpack from the sibling DU_CALLTYPE's raw CPValue. A value equal to
 * DigitalcallsCalltypeConverter.PCBT_CPValue, 6 by default, means Bluetooth, and anything else
 * means USB. Reading the CPValue rather than the sibling's list value makes the result independent
 * of which field is unpacked first.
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
    [BLValueConverter("DigitalCalls", "DU_CONNECTTYPE", ProductFamily.DMR3 | ProductFamily.LTR | ProductFamily.Wolverine | ProductFamily.MNISManagedRadio | ProductFamily.CNISManagedRadio, "")]
    public class DigitalcallsConnectiontypeConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            var calltypeField = dlField.GetSiblingNotNull<IListField>("DU_CALLTYPE");
            var connectiontypeField = dlField.Cast<IListField>();

            if (Convert.ToInt32(calltypeField.CPValue, NumberFormatInfo.InvariantInfo) == DigitalcallsCalltypeConverter.PCBT_CPValue)
            {
                connectiontypeField.Value = DU_CONNECTTYPE_Lov.BLUETOOTH.Key;
            }
            else
            {
                connectiontypeField.Value = DU_CONNECTTYPE_Lov.USB.Key;
            }
        }
    }
}
