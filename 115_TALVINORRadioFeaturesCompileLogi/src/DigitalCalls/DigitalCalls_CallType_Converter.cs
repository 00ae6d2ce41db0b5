/*
 * Packs the PC call type to a dedicated CP value when the sibling DU_CONNECTTYPE is Bluetooth, and
 * leaves every other case to the base list conversion. UnPack maps that CP value back to PC.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DigitalCalls
{
    [BLValueConverterAttribute("DigitalCalls", "DU_CALLTYPE", ProductFamily.PCR, "00.00.00-10.00.00")]
    public class DigitalCalls_CallType_Converter : CPListConverter
    {
        /// <summary>
        /// Pack and UnPack share this public static value, so changing it changes both directions.
        /// </summary>
        public static int PCBT_CPValue = 6;

        public override void Pack(IField dlField)
        {
            IListField dlCallTypeField = dlField as IListField;
            if (dlCallTypeField.Value == DU_CALLTYPE_Lov.PC.Key)
            {
                if ((dlField.GetSibling("DU_CONNECTTYPE") as IListField).Value == DU_CONNECTTYPE_Lov.BLUETOOTH.Key)
                {
                    dlCallTypeField.CPValue = PCBT_CPValue;
                }
                else
                {
                    base.Pack(dlField);
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            // CP 6 always becomes PC. The connect type field is not touched here.
            if (Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo) == PCBT_CPValue)
            {
                (dlField as IListField).Value = DU_CALLTYPE_Lov.PC.Key;
            }
            else
            {
                base.UnPack(dlField);
            }
        }

    }
}
