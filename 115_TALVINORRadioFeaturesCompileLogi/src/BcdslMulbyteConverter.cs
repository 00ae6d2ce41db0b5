/*
 * Converts the manual dial range address fields between a hex digit string and a 32-bit number.
 * Pack pads the string on the right with 'F' up to the field's MaxLength and parses it as hex.
 * UnPack reverses this by padding on the left with '0' and dropping trailing 'F's. With MaxLength
 * 8, "123" packs as "123FFFFF", which is 0x123FFFFF, and unpacks back to "123".
 */
using global::BL.Compile.Interface.Converters;
using global::BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE1MIN", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE1MAX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE2MIN", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE2MAX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE3MIN", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE3MAX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    public class BcdslMulbyteConverter : AbstractBLValueConverter
    {
        private const Char Char0 = '0';
        private const Char CharF = 'F';
        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // If the padded string holds a non-hex character, Convert.ToUInt32 throws
            // FormatException. If it needs more than 32 bits, for example a MaxLength over 8, it
            // throws OverflowException.
            string fieldValue = field.Value.PadRight(field.MaxLength, CharF);
            field.CPValue = Convert.ToUInt32(fieldValue, 16);
        }

        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            // Hex formatting drops leading zeros, so 0x0012FFFF first becomes "12FFFF".
            string cpValue = Convert.ToString(Convert.ToUInt32(field.CPValue, NumberFormatInfo.InvariantInfo), 16).ToUpperInvariant();
            // Left padding restores the dropped zeros before the fill digits are trimmed: "12FFFF"
            // becomes "0012FFFF" and then "0012". Any real trailing 'F' digits are trimmed as
            // well.
            cpValue = cpValue.PadLeft(field.MaxLength, Char0).TrimEnd(CharF);
            // An all-'F' value such as 0xFFFFFFFF trims to nothing and is shown as "0".
            if (string.IsNullOrEmpty(cpValue))
            {
                cpValue = Char0.ToString();
            }

            field.Value = cpValue;
        }
    }
}
