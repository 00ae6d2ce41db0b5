/*
 * Converts between a one-byte stored value and hexadecimal text for eight radio ID fields on
 * DM4200. UnPack turns the stored number into uppercase hex, with 255 meaning empty. Pack reverses
 * this: it writes 255 for empty text and otherwise parses the text as base 16. For example, stored
 * 26 unpacks to "1A", and "1A" packs back to 26.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter(
        "Radios", "RC_SEL5RADIOID0",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID1",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID2",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID3",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID4",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID5",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID6",
        ProductFamily.DM4200, "")]
        [BLValueConverter(
        "Radios", "RC_SEL5RADIOID7",
        ProductFamily.DM4200, "")]
    public class BYTECH_Converter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField as IStrField;

            int val = Convert.ToInt32(dlField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);
            // 255 is read as "no value", so it becomes an empty string rather than "FF".
            if(val == 255)
            {
                strField.Value = string.Empty;
            }
            else
            {
                // The "X" format adds no padding, so 10 gives "A", not "0A".
                strField.Value = Convert.ToInt32(dlField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("X", System.Globalization.NumberFormatInfo.InvariantInfo);
            }
        }

        public override void Pack(IField dlField)
        {
            IStrField strField = dlField as IStrField;
            // Null and empty text are treated the same and both store 255.
            if (string.IsNullOrEmpty(strField.Value))
            {
                dlField.CPValue = 255;
            }
            else
            {
                // Text above "FF" throws OverflowException, and non-hex text throws
                // FormatException. Text "FF" yields 255, the same byte as empty text.
                dlField.CPValue = Convert.ToByte(strField.Value, 16);
            }
        }
    }
}
