/*
 * Does the same hex-string conversion as its base class for the manual dial range status fields,
 * but with a fixed width of 4 digits and a 16-bit number. It overrides both Pack and UnPack, so
 * the field's own MaxLength is never consulted. "12" packs as "12FF", which is 0x12FF or 4863.
 * Unpacking 4863 gives "12FF", which trims back to "12".
 */
using System;
using global::BL.Compile.Interface.Converters;
using global::BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE1MIN", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE1MAX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE2MIN", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE2MAX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE3MIN", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE3MAX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    public class BcdslMulbyteStatusConverter : BcdslMulbyteConverter
    {
        private const Char Char0 = '0';
        private const Char CharF = 'F';
        /// <summary>
        /// This fixed width replaces field.MaxLength in both directions, so the pack and unpack
        /// sides always agree on four digits.
        /// </summary>
        private const int MaxLength = 4;

        public override void Pack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            string fieldValue = field.Value.PadRight(MaxLength, CharF);
            // A value that needs more than four hex digits, or holds a non-hex character, makes
            // Convert.ToUInt16 throw.
            field.CPValue = Convert.ToUInt16(fieldValue, 16);
        }

        public override void UnPack(IField dlField)
        {
            var field = dlField.Cast<IStrField>();
            string cpValue = Convert.ToString(Convert.ToUInt16(field.CPValue, NumberFormatInfo.InvariantInfo), 16).ToUpperInvariant();
            // A small value such as 0x00FF pads to "00FF" and trims to "00". 0xFFFF trims to
            // nothing.
            cpValue = cpValue.PadLeft(MaxLength, Char0).TrimEnd(CharF);
            // An empty result, which comes from 0xFFFF, is shown as "0" so the field never ends up
            // blank.
            if (string.IsNullOrEmpty(cpValue))
            {
                cpValue = Char0.ToString();
            }

            field.Value = cpValue;
        }
    }
}
