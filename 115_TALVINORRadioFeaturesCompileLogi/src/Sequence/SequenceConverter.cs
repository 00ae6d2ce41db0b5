/*
 * Converts sequence strings for several decoder, encoder, status-list and call fields to and from
 * a byte array CP value. Both directions take the slot count as MaxLength divided by 6, and they
 * hand text parsing and formatting to SequenceDataRelatedUtil. Pack pads a short list with 255 and
 * cuts a long one, so the CP array holds exactly one byte per slot. Unpack reads bytes back until
 * it reaches the slot count, the end of the stream, or a byte of 255 or more, so 255 works as the
 * end marker.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence
{
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_DECSEQ1",
                      (ProductFamily)8324,
                      "")]
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_DECSEQ2",
                      (ProductFamily)8324,
                      "")]
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_DECSEQ3",
                      (ProductFamily)8324,
                      "")]
    [BLValueConverter("EncoderSequences",
                      "S5ENCSEQ_SEQ",
                      (ProductFamily)8324,
                      "")]
    [BLValueConverter("EncoderStatusListItems",
                      "S5ENCSTSLDLL_5TSTSNUM",
                      (ProductFamily)8324,
                      "")]
    [BLValueConverter("DecoderStatusListItems",
                      "S5DECSTSLDLL_5TSTSNUM",
                      (ProductFamily)8324,
                      "")]
    [BLValueConverter("FiveToneCalls",
                      "S5CLDLL_5TCALLADD",
                      (ProductFamily)8324,
                      "")]
    public class SequenceConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField strField = dlField.Cast<IStrField>();
            // A MaxLength of zero or less is rejected before any parsing.
            if(strField.MaxLength <= 0)
            {
                throw new ArgumentOutOfRangeException("dlField",
                                                      string.Format(CultureInfo.InvariantCulture,
                                                                    "The Max Length {1} of Sequence field {0} is invalid.",
                                                                    strField.Name,
                                                                    strField.MaxLength));
            }
            // Each slot takes one byte. For example, a MaxLength of 18 gives 3 slots, and 20 also
            // gives 3, because integer division drops the remainder.
            int max = strField.MaxLength / 6;
            List<uint> apValues = SequenceDataRelatedUtil.GetCPValue(strField.MaxLength, strField.Value);

            if (apValues.Count < max)
            {
                // For example, with 3 slots and parsed values [1, 2], the list becomes [1, 2,
                // 255].
                while (apValues.Count < max)
                {
                    apValues.Add(255);
                }
            }
            else if (apValues.Count > max)
            {
                apValues = apValues.Take(max).ToList();
            }

            // Convert.ToByte throws OverflowException for any value above 255, so every parsed
            // value must fit in a byte.
            ByteArrayValue value = new ByteArrayValue
            {
                Data = new MemoryStream(apValues.Select(u => Convert.ToByte(u)).ToArray()),
            };
            dlField.CPValue = value;
        }

        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField.Cast<IStrField>();
            if (strField.MaxLength <= 0)
            {
                throw new ArgumentOutOfRangeException("dlField",
                                                      string.Format(CultureInfo.InvariantCulture,
                                                                    "The Max Length {1} of Sequence field {0} is invalid.",
                                                                    strField.Name,
                                                                    strField.MaxLength));
            }
            // Uses the same slot count as Pack, so at most as many bytes are read as Pack writes.
            int max = strField.MaxLength / 6;
            ByteArrayValue value = strField.CPValue as ByteArrayValue;
            // Rewinds the stream before reading, so a stream left at its end does not make
            // ReadByte return -1 at once.
            value.Data.Position = 0;
            List<uint> apValues = new List<uint>();
            while (true)
            {
                int readByte = value.Data.ReadByte();
                // Reading stops at the slot limit, at the end of the stream (-1), or at a padding
                // byte of 255. For example, with bytes [4, 7, 255] and 3 slots, only 4 and 7 are
                // kept.
                if (apValues.Count >= max || readByte < 0 || readByte >=255)
                {
                    break;
                }
                apValues.Add(Convert.ToUInt32(readByte));
            }
            // Only the collected values, without the padding, are formatted back into text.
            strField.Value = SequenceDataRelatedUtil.GetGUIValue(strField.MaxLength, apValues, null);
        }
    }
}
