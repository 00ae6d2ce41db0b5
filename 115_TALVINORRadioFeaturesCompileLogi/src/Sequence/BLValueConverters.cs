/*
 * Converters for five-tone sequence fields. Sequence_Converter packs a string into a fixed-size
 * ByteArrayValue through SequenceDataRelatedUtil and reads it back. The group sequence classes
 * pair each S*GRPEN field, which unpacks from itself and its PART2 sibling, with a PART2 converter
 * that packs using the main field. Both directions go through the Unpack and Pack helpers of their
 * base classes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence
{
    /// <summary>
    /// One converter serves all seven MC3600 sequence fields listed in these attributes.
    /// </summary>
    [BLValueConverterAttribute("FiveToneCalls", "S5CLDLL_5TCALLADD", ProductFamily.MC3600)]
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_DECSEQ1", ProductFamily.MC3600)]
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_DECSEQ2", ProductFamily.MC3600)]
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_DECSEQ3", ProductFamily.MC3600)]
    [BLValueConverterAttribute("EncoderSequences", "S5ENCSEQ_SEQ", ProductFamily.MC3600)]
    [BLValueConverterAttribute("EncoderStatusListItems", "S5ENCSTSLDLL_5TSTSNUM", ProductFamily.MC3600)]
    [BLValueConverterAttribute("DecoderStatusListItems", "S5DECSTSLDLL_5TSTSNUM", ProductFamily.MC3600)]
    public class Sequence_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// This function is used to convert the string value to a ByteArrayValue.
        /// </summary>
        /// <param name="dlField">IField represents the field whose value is to be set as string value</param>
        public override void Pack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            // A zero or negative MaxLength throws before any sizing, so the array size below is
            // never negative.
            if (field.MaxLength <= 0)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture,
                        "The Max Length {1} of Sequence field {0} is invalid.", field.Name, field.MaxLength));
            }

            // The array size is MaxLength / 6 with truncation. For example, MaxLength 40 gives 6
            // bytes.
            int byteArraySize = field.MaxLength / 6;

            List<uint> cpValues = SequenceDataRelatedUtil.GetCPValue(field.MaxLength, field.Value);
            if (cpValues.Count < byteArraySize)
            {
                // Short lists are padded with 255. For example, 4 values with size 6 get two 255s
                // appended.
                while (cpValues.Count < byteArraySize)
                {
                    cpValues.Add(255);
                }
            }
            else if (cpValues.Count > byteArraySize)
            {
                // Values beyond the array size are dropped, keeping the first byteArraySize
                // entries.
                cpValues = cpValues.Take(byteArraySize).ToList();
            }
            ByteArrayValue val = new ByteArrayValue();
            // Convert.ToByte throws OverflowException for any value above 255.
            val.Data = new MemoryStream(cpValues.Select(u => Convert.ToByte(u)).ToArray());
            dlField.CPValue = val;
        }

        /// <param name="dlField">IField represents the field whose value is to be set from byte array value</param>
        public override void UnPack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            if (field.MaxLength <= 0)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture,
                        "The Max Length {1} of Sequence field {0} is invalid.", field.Name, field.MaxLength));
            }

            int byteArraySize = field.MaxLength / 6;

            ByteArrayValue val = field.CPValue as ByteArrayValue;
            // The stream is rewound so reading starts at the first byte whatever position it was
            // left at.
            val.Data.Position = 0;
            List<uint> cpValues = new List<uint>();
            while (true)
            {
                int byteValue = val.Data.ReadByte();
                // Reading stops at the size limit, at the end of the stream, or at a byte of 255,
                // which is the padding value Pack writes. For example, bytes 1, 2, 255, 255 with
                // size 6 give [1, 2].
                if (cpValues.Count >= byteArraySize || byteValue == -1 || byteValue >= 255)
                {
                    break;
                }
                cpValues.Add(Convert.ToUInt32(byteValue));
            }
            field.Value = SequenceDataRelatedUtil.GetGUIValue(field.MaxLength, cpValues, null);
        }
    }


    #region GroupSequenceConverter

    /// <summary>
    /// The S1 main field unpacks from both S5DECODER_S1GRPEN and S5DECODER_S1GRPEN_PART2.
    /// </summary>
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_S1GRPEN", ProductFamily.MC3600, "07.07.00")]
    public class GroupSequence1_Converter : GroupSequenceConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            Unpack(field, "S5DECODER_S1GRPEN", "S5DECODER_S1GRPEN_PART2");
        }
    }

    /// <summary>
    /// The PART2 field takes its CP value from the main S1 field during Pack.
    /// </summary>
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_S1GRPEN_PART2", ProductFamily.MC3600, "07.07.00")]
    public class GroupSequence1_2_PackOnlyConverter : GroupSequencePackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            Pack(field, "S5DECODER_S1GRPEN");
           
        }
    }

    /// <summary>
    /// Same pairing as S1, for the S2 fields.
    /// </summary>
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_S2GRPEN", ProductFamily.MC3600, "07.07.00")]
    public class GroupSequence2_Converter : GroupSequenceConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            Unpack(field, "S5DECODER_S2GRPEN", "S5DECODER_S2GRPEN_PART2");
        }
    }

    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_S2GRPEN_PART2", ProductFamily.MC3600, "07.07.00")]
    public class GroupSequence2_2_PackOnlyConverter : GroupSequencePackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            Pack(field, "S5DECODER_S2GRPEN");
        }
    }

    /// <summary>
    /// Same pairing as S1, for the S3 fields.
    /// </summary>
    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_S3GRPEN", ProductFamily.MC3600, "07.07.00")]
    public class GroupSequence3_Converter : GroupSequenceConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            Unpack(field, "S5DECODER_S3GRPEN", "S5DECODER_S3GRPEN_PART2");
        }
    }

    [BLValueConverterAttribute("DecoderDefinitions", "S5DECODER_S3GRPEN_PART2", ProductFamily.MC3600, "07.07.00")]
    public class GroupSequence3_2_PackOnlyConverter : GroupSequencePackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            Pack(field, "S5DECODER_S3GRPEN");
        }
    }

    #endregion
}
