using System;
using System.IO;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// A stretch of a codeplug block (bits from OffsetInBits, LengthInBits long) whose content a
    /// write checks on the radio.
    /// </summary>
    [Serializable]
    public class ValidationField
    {
        public ValidationField()
        {
        }

        public ValidationField(ValidationField other)
        {
            BlockType = other.BlockType;
            BlockID = other.BlockID;
            PartitionID = other.PartitionID;
            OffsetInBits = other.OffsetInBits;
            LengthInBits = other.LengthInBits;
            Content = other.Content == null ? null : (byte[])other.Content.Clone();
            BypassMissing = other.BypassMissing;
            ErrorCodeToThrow = other.ErrorCodeToThrow;
            ErrorIdToThrow = other.ErrorIdToThrow;
        }

        public ValidationField(byte partitionID, ushort blockType, ushort blockID, uint offsetInBits, uint lengthInBits, byte[] content, bool bypassMissing, uint errorCodeToThrow, string errorIdToThrow)
        {
            PartitionID = partitionID;
            BlockType = blockType;
            BlockID = blockID;
            OffsetInBits = offsetInBits;
            LengthInBits = lengthInBits;
            Content = content;
            BypassMissing = bypassMissing;
            ErrorCodeToThrow = errorCodeToThrow;
            ErrorIdToThrow = errorIdToThrow;
        }

        public ushort BlockType { get; set; }

        public ushort BlockID { get; set; }

        public byte PartitionID { get; set; }

        public uint OffsetInBits { get; set; }

        public uint LengthInBits { get; set; }

        public byte[] Content { get; set; }

        /// <summary>
        /// A block missing on the radio passes.
        /// </summary>
        public bool BypassMissing { get; set; }

        /// <summary>
        /// The error a mismatch raises (0 and "None": the default one).
        /// </summary>
        public uint ErrorCodeToThrow { get; set; }

        public string ErrorIdToThrow { get; set; }
    }

    /// <summary>
    /// A value (ID = Value) the radio must match before a write.
    /// </summary>
    [Serializable]
    public class ValidationInfo
    {
        public ValidationInfo()
        {
        }

        public ValidationInfo(string id, string value)
        {
            ID = id;
            Value = value;
        }

        public ValidationInfo(string id, string value, ValidationMethod method, uint errorCodeToThrow, string errorIdToThrow)
            : this(id, value)
        {
            Method = method;
            ErrorCodeToThrow = errorCodeToThrow;
            ErrorIdToThrow = errorIdToThrow;
        }

        public string ID { get; set; }

        public string Value { get; set; }

        public ValidationMethod Method { get; set; }

        /// <summary>
        /// The error a mismatch raises.
        /// </summary>
        public uint ErrorCodeToThrow { get; set; }

        public string ErrorIdToThrow { get; set; }
    }

    /// <summary>
    /// How a ValidationInfo is checked against the radio: its value compared with the radio's.
    /// </summary>
    public enum ValidationMethod
    {
        COMPARE,
    }

    /// <summary>
    /// The checks of a ValidationSpecialField: a CFS field compared under a mask (NIF, MMR
    /// layouts), a 32 MB flash platform, the radio password.
    /// </summary>
    public enum SpecialValidationMethod
    {
        FIELD_CMPWITHMASK_CFS_NIF,
        FIELD_CMPWITHMASK_CFS_MMR,
        FIELD_FLASHSIZE_32MB,
        PASSWORD,
    }

    /// <summary>
    /// A check a write makes on the radio that is no plain field comparison: Value is what the
    /// check needs (a serialized ValidationField, "True"/"False", the password).
    /// </summary>
    [Serializable]
    public class ValidationSpecialField
    {
        public ValidationSpecialField()
        {
        }

        public ValidationSpecialField(string value, SpecialValidationMethod method)
        {
            Value = value;
            Method = method;
        }

        public string Value { get; set; }

        public SpecialValidationMethod Method { get; set; }

        public uint ErrorCodeToThrow { get; set; }

        public string ErrorIdToThrow { get; set; }

        /// <summary>
        /// The field as XML, the Value of a field comparison.
        /// </summary>
        public static string SerializeValidationInfoToString(ValidationField field)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(ValidationField)).Serialize(writer, field);
                return writer.ToString();
            }
        }
    }
}
