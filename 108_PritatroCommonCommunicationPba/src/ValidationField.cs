using System;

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

        public string ID { get; set; }

        public string Value { get; set; }
    }
}
