/*
 * Scales the ASTROAPX charger output voltage between a decimal GUI value and a packed integer in
 * thousandths: pack multiplies by 1000 and unpack divides by 1000. A shared base converter does
 * the scaling and also offers a protected Pack overload that packs any given decimal into a field.
 * On devices that DeviceRelatedUtil.IsAndros reports as Andros, the main voltage field packs the
 * value of its sibling PSUAPP_OUTPUT_CHARGER_VOLTAGE_0 instead of its own. The unpack-only _0
 * field fills itself from the main field's packed value, which keeps the two fields in step. The
 * _1 variant, registered from 03.00.00, uses the base behaviour unchanged.
 */
using BL.Compile.Interface.Converters;
using System;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Windows;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "PSUAPP_OUTPUT_CHARGER_VOLTAGE", ProductFamily.ASTROAPX, "")]
    public class PSUAPP_OUTPUT_CHARGER_VOLTAGE_Converter : PSUAPP_OUTPUT_CHARGER_VOLTAGE_Base_Converter
    {
        public override void Pack(IField dlField)
        {
            // The device check uses the first VirtualRadioModel record, so the choice of source is
            // the same for every record.
            if (Utility.DeviceRelatedUtil.IsAndros((dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0])))
            {
                IField charger0 = dlField.GetSibling("PSUAPP_OUTPUT_CHARGER_VOLTAGE_0") as IField;
                // On Andros devices the value entered in _0 is what reaches the packed data,
                // through the base overload that takes an explicit decimal.
                Pack(dlField, (charger0 as IDecimalField).Value);
            }
            else
            {
                // normal case
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

    [BLValueConverter("GeneralSettings", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_0", ProductFamily.ASTROAPX, "")]
    public class PSUAPP_OUTPUT_CHARGER_VOLTAGE_0_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IDecimalField charger = dlField.GetSibling("PSUAPP_OUTPUT_CHARGER_VOLTAGE") as IDecimalField;
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                // Reads the main field's CPValue rather than its own, so this field only mirrors
                // the main field; for example, 4200 unpacks as 4.2.
                decimalField.Value = Convert.ToDecimal(charger.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) / 1000;
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }

    [BLValueConverter("GeneralSettings", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_1", ProductFamily.ASTROAPX, "03.00.00")]
    public class PSUAPP_OUTPUT_CHARGER_VOLTAGE_1_Converter : PSUAPP_OUTPUT_CHARGER_VOLTAGE_Base_Converter
    {
        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

    /// <summary>
    /// Every Pack and UnPack path here throws when the field is not an IDecimalField, rather than
    /// leaving it unchanged.
    /// </summary>
    public class PSUAPP_OUTPUT_CHARGER_VOLTAGE_Base_Converter : AbstractBLValueConverter
    {
        protected void Pack(IField dlField, decimal value)
        {
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                // The int cast drops digits beyond thousandths after scaling, so 4.2005 becomes
                // 4200.5 and packs as 4200.
                decimalField.CPValue = (int)(Convert.ToDecimal(value) * 1000);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }

        public override void Pack(IField dlField)
        {
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                decimalField.CPValue = (int)(Convert.ToDecimal(decimalField.Value) * 1000);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField decimalField = dlField as IDecimalField;
            if (decimalField != null)
            {
                // Invariant culture makes the parse independent of locale, and the division
                // restores the units that Pack scaled by 1000.
                decimalField.Value = Convert.ToDecimal(decimalField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) / 1000;
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }
}
