/*
 * Base for group sequence fields that are split across two CP fields. Pack keeps the low 12 bits
 * of the GUI integer. The protected Unpack rebuilds the GUI value from two siblings: the first
 * gives the low 12 bits, and the second gives a byte shifted above them.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence
{
    public class GroupSequenceConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();
            // For example, 0x12345 packs as 0x345. Bits 12 to 19 are packed into the PART2 field
            // by a GroupSequencePackOnlyConverter subclass.
            intField.CPValue = (intField.Value & 4095);
        }

        public override void UnPack(IField dlField)
        {
            // do nothing
        }

        protected void Unpack(IIntegerField dlField,
                              string pSequencePart1,
                              string pSequencePart2)
        {
            IIntegerField sibling1 = dlField.GetSiblingNotNull<IIntegerField>(pSequencePart1);
            IIntegerField sibling2 = dlField.GetSiblingNotNull<IIntegerField>(pSequencePart2);

            byte cpValue = Convert.ToByte(sibling2.CPValue, NumberFormatInfo.InvariantInfo);
            // The & operator binds tighter than |, so this reads (part1 & 4095) | (part2 << 12).
            // Convert.ToByte throws if part2 exceeds 255.
            dlField.Value = Convert.ToInt32(sibling1.CPValue, NumberFormatInfo.InvariantInfo) & 4095 | (cpValue << 12);
        }
    }
}
