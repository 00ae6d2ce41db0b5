using System;
using System.Globalization;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Core.Utility;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.Ish.Layouts
{
    /// <summary>
    ///     Layout that describes an integer-based partition field.
    /// </summary>
    /// <remarks>
    ///     The field may or may not be bit masked based on how it is constructed.
    ///     The <see cref="Mask" /> will be <c>null</c> if the field is not bit masked,
    ///     otherwise it will be <see cref="IntMask" />.
    /// </remarks>
    public class IntFieldLayout : FieldLayout
    {
        /// <summary>
        ///     Field size.
        /// </summary>
        private readonly int size;

        /// <summary>
        ///     Initializes a new instance of the <see cref="IntFieldLayout" /> class.
        /// </summary>
        /// <remarks>
        ///     This constructor is for use by all fields that require no bit masking.
        ///     Field size is based on type code of the field.
        /// </remarks>
        /// <param name="name">Name of the field.</param>
        /// <param name="typeCode">
        ///     The <see cref="TypeCode" /> enumeration constant that specifies the
        ///     type of the field.
        /// </param>
        /// <param name="byteOffset">Byte offset of the field on the IPPS header or list entry block.</param>
        /// <exception cref="ArgumentException">
        ///     <paramref name="typeCode" /> is not an integer-based type.
        /// </exception>
        public IntFieldLayout(string name, TypeCode typeCode, int byteOffset)
            : base(name, typeCode, byteOffset, FieldJustification.Left)
        {
            // Only integral type codes are accepted, since the byte size used for packing and
            // unpacking is taken from the type code.
            if (!TypeCodeInfo.IsIntegralType(typeCode))
            {
                throw new ArgumentException("type");
            }

            // Size comes from the type code here, so an Int32 field always occupies 4 bytes and an
            // Int64 field 8 bytes.
            size = TypeCodeInfo.GetTypeByteSize(typeCode);
            // A null mask is what marks the field as unmasked, and the pack and unpack helpers
            // test for it.
            Mask = null;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="IntFieldLayout" /> class.
        /// </summary>
        /// <remarks>
        ///     This constructor is for use by all fields that require no bit masking.
        ///     Valid sizes for an unmasked field are 1, 2, 3, 4, or 8 bytes.
        /// </remarks>
        /// <param name="name">Name of the field.</param>
        /// <param name="typeCode">
        ///     The <see cref="TypeCode" /> enumeration constant that specifies the
        ///     type of the field.
        /// </param>
        /// <param name="byteOffset">Byte offset of the field on the IPPS header or list entry block.</param>
        /// <param name="size">Size, expressed in bytes, of the field in an IPPS partition.</param>
        public IntFieldLayout(string name, TypeCode typeCode, int byteOffset, int size)
            : base(name, typeCode, byteOffset, FieldJustification.Left)
        {
            this.size = size; // Get the required size from the caller rather than deducing it from the type for the field, as sometimes it is not the same.
            Mask = null;

            // Comparing the caller's size with the type's natural size decides whether the field
            // needs a mask.
            var intFieldTypeSize = TypeCodeInfo.GetTypeByteSize(typeCode);
            // When the sizes differ the field gets a mask of size*8 bits whose top bit is the
            // type's top bit. For UInt32 with size 3 that is IntMask(31, 24), so the shift is 31 -
            // 24 + 1 = 8 and the mask covers bits 8 to 31.
            if (this.size != intFieldTypeSize)
            {
                /*
                 * The provided size is less than the type for the field.
                 *
                 * Bitmask the provided size at the type bit offset.
                 * This is for fields that are not type aligned and we really
                 * need to read extra bytes.
                 */
                Mask = new IntMask((intFieldTypeSize * 8) - 1, this.size * 8);
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="IntFieldLayout" /> class.
        /// </summary>
        /// <remarks>
        ///     This constructor is for use by all fields that require bit masking.
        ///     The parameters <paramref name="bitOffset" /> and <paramref name="bitSize" />
        ///     are used to construct an <see cref="IntMask" />. In this constructor,
        ///     no bounds checking is done on <paramref name="byteOffset" />.
        /// </remarks>
        /// <param name="name">Name of the field.</param>
        /// <param name="typeCode">
        ///     The <see cref="TypeCode" /> enumeration constant that specifies the
        ///     type of the field.
        /// </param>
        /// <param name="byteOffset">Byte offset of the field on the IPPS header or list entry block.</param>
        /// <param name="bitOffset">Bit offset within the byte <paramref name="byteOffset" /> of the field.</param>
        /// <param name="bitSize">The size, expressed in number of bits, of the field.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     <paramref name="bitOffset" /> or <paramref name="bitSize" /> is out of its
        ///     range.
        /// </exception>
        /// <exception cref="ArgumentException"><paramref name="typeCode" /> is not an integer-based type.</exception>
        public IntFieldLayout(
            string name,
            TypeCode typeCode,
            int byteOffset,
            int bitOffset,
            int bitSize)
            : this(name, typeCode, byteOffset)
        {
            // The delegated constructor has already made this check, so it is repeated here before
            // the masked rules are applied.
            if (!TypeCodeInfo.IsIntegralType(typeCode))
            {
                throw new ArgumentException("typeCode");
            }

            // Signed types are refused for masked fields, because shifting and masking a value
            // does not keep its sign.
            if (TypeCodeInfo.IsSignedIntegralType(typeCode))
            {
                throw new ArgumentException("typeCode");
            }

            // The bit offset counts from the low end of the field's buffer and may not go past the
            // highest bit of the type.
            if (bitOffset > TypeCodeInfo.GetTypeMaxBitOffset(typeCode))
            {
                throw new ArgumentOutOfRangeException("bitOffset");
            }

            // A zero-width field is refused, as is one wider than the type.
            if ((bitSize < 1) || (bitSize > TypeCodeInfo.GetTypeBitSize(typeCode)))
            {
                throw new ArgumentOutOfRangeException("bitSize");
            }

            // A 32-bit masked field that fits in 24 bits is stored in 3 bytes, which overrides the
            // 4 bytes set by the delegated constructor. For example, bitSize 20 gives size 3 and
            // bitSize 25 gives size 4.
            if (typeCode == TypeCode.Int32 || typeCode == TypeCode.UInt32)
            {
                size = (bitSize <= 24) ? 3 : 4;
            }

            // For 64-bit fields the size is bitSize / 8 rounded up, so partial bytes are kept.
            // For example, bitSize 60 gives size 8, and a bitSize below 8 gives size 1.
            if (typeCode == TypeCode.Int64 || typeCode == TypeCode.UInt64)
            {
                size = (bitSize + 7) / 8;
            }

            // This replaces the null mask set by the delegated constructor, which marks the field
            // as bit masked.
            Mask = new IntMask(bitOffset, bitSize);
        }

        /// <summary>
        ///     Gets the size in bytes of the field in an IPPS partition.
        /// </summary>
        public override int Size => size;

        /// <summary>
        ///     Gets an <see cref="IntMask" /> object for this field if it is bit masked.
        /// </summary>
        /// <remarks>
        ///     The <see cref="Mask" /> will be <c>null</c> if the field is not bit masked.
        /// </remarks>
        public IntMask Mask { get; }

        /// <summary>
        ///     Calculates a unique ID for the layout object.
        /// </summary>
        /// <returns>Returns a unique ID for the layout object.</returns>
        /// <remarks>
        ///     Field Id is 32 bitce integer, where lower 29 bits represents
        ///     Field Id, and Upper 3 bits represents Bit Offset to indicate Bit Masked Field
        ///     Maximum Bit Offset is 7 bits, only 3 bits reserved, so max value is 7
        /// </remarks>
        protected override int GetId()
        {
            // Get Reference to Base Id generated by base class FieldLayout
            int BaseId = base.GetId();

            // get bit offset from the mask
            int tempByteOffset = (Mask == null) ? 7 : Mask.BitOffset;

            // 0x1FFFFFFF	00011111 11111111 11111111 11111111
            // 0xE0000000	11100000 00000000 00000000 00000000
            // 29 bit left for base id, left shift tempByteOffset by 29 bits
            return (BaseId & 0x1FFFFFFF) | (tempByteOffset << 29);
        }

        /// <summary>
        ///     Packs int-based fields.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing byte fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        public override void Pack(PartitionIOProvider ioProvider, LogHelper logHelper, object value, long dataAreaBaseOffset)
        {
            // Each case unboxes value to ulong or long before the helper converts it down, so the
            // value must already be boxed as that exact type. Any other boxed type throws
            // InvalidCastException.
            switch (Type)
            {
                case TypeCode.Byte:
                    PackByteField(ioProvider, logHelper, this, (ulong)value, dataAreaBaseOffset);
                    break;
                case TypeCode.SByte:
                    PackSByteField(ioProvider, logHelper, this, (long)value, dataAreaBaseOffset);
                    break;
                case TypeCode.Int16:
                    PackInt16Field(ioProvider, logHelper, this, (long)value, dataAreaBaseOffset);
                    break;
                case TypeCode.UInt16:
                    PackUInt16Field(ioProvider, logHelper, this, (ulong)value, dataAreaBaseOffset);
                    break;
                case TypeCode.Int32:
                    PackInt32Field(ioProvider, logHelper, this, (long)value, dataAreaBaseOffset);
                    break;
                case TypeCode.UInt32:
                    PackUInt32Field(ioProvider, logHelper, this, (ulong)value, dataAreaBaseOffset);
                    break;
                case TypeCode.Int64:
                    PackInt64Field(ioProvider, logHelper, this, (long)value, dataAreaBaseOffset);
                    break;
                case TypeCode.UInt64:
                    PackUInt64Field(ioProvider, logHelper, this, (ulong)value, dataAreaBaseOffset);
                    break;
                // Types that are not integral cannot reach this point through the constructors,
                // which reject them.
                default:
                    {
                        var message = string.Format(
                            CultureInfo.InvariantCulture,
                            "{0} is not a supported layout type",
                            GetType().Name);
                        throw new LegacyCommonException(CommonErrorCode.PackingUnknownError, message);
                    }
            }
        }

        /// <summary>
        ///     Unpacks fields in the data area of an IPPS header or list entry block.
        /// </summary>
        /// <param name="reader"><see cref="ByteBufferStreamReader" /> used to read the field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="baseOffset">Base offset for calculating the absolute field offset.</param>
        public override void Unpack(ByteBufferStreamReader reader, FieldCollection unpackedFields, int baseOffset)
        {
            // The absolute offset is the caller's base plus this field's offset, and each helper
            // seeks to it before reading.
            switch (Type)
            {
                case TypeCode.SByte:
                    UnpackSByteField(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.Byte:
                    UnpackByteField(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.Int16:
                    UnpackInt16Field(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.UInt16:
                    UnpackUInt16Field(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.Int32:
                    UnpackInt32Field(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.UInt32:
                    UnpackUInt32Field(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.Int64:
                    UnpackInt64Field(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                case TypeCode.UInt64:
                    UnpackUInt64Field(reader, this, unpackedFields, baseOffset + Offset);
                    break;
                default:
                    throw new LegacyCommonException(
                        CommonErrorCode.PackingUnknownError,
					    string.Format(
                            CultureInfo.InvariantCulture,
                            "Type Code: {0}",
                            Type));
            }
        }

        /// <summary>
        ///     Packs a 1-byte signed integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing sbyte fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 1-byte integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackSByteField(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            // The writer is always repositioned, so packing does not depend on where an earlier
            // field left the stream.
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            // Convert.ToSByte throws OverflowException if the value is outside -128 to 127.
            var typeValue = Convert.ToSByte(value, CultureInfo.InvariantCulture);
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            ioProvider.Writer.Write(typeValue);
        }

        /// <summary>
        ///     Packs a 1-byte unsigned integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing byte fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 1-byte integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackByteField(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            // Packing a masked byte merges bits into the existing byte, so the position has to be
            // fixed before that byte is read.
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            byte typeValue;
            if (layout.Mask != null)
            {
                // apply the mask to the value
                var maskedValue = (byte)layout.Mask.Apply(Convert.ToInt32(value, CultureInfo.InvariantCulture), MaskApplication.Pack);
                // If the stream ends before this byte, there are no existing bits to keep. The
                // stream is lengthened by one byte and the masked bits are written alone.
                if ((ioProvider.Writer.BaseStream.Length - ioProvider.Writer.BaseStream.Position) < 1)
                {
                    // just set the new value and move on
                    ioProvider.Writer.BaseStream.SetLength(ioProvider.Writer.BaseStream.Position + 1);
                    // This is the masked value by itself, because the new byte holds no other
                    // fields.
                    typeValue = maskedValue;
                }
                else
                {
                    // logical OR the current value with the unmasked spot with the new masked value
                    var current = ioProvider.Reader.ReadByte();

                    // back up one position.
                    ioProvider.Reader.BaseStream.Position -= 1;

                    // OR-ing with the current byte keeps sibling bit fields in the same byte. Bits
                    // already set inside this field's own mask are not cleared.
                    typeValue = (byte)(current | maskedValue);
                }

                // The log records the unmasked input value together with the mask's offset, size
                // and pattern.
                logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, Convert.ToByte(value, CultureInfo.InvariantCulture), layout.Mask.BitOffset, layout.Mask.BitSize, (byte)layout.Mask.Mask);
            }
            else
            {
                // Unmasked bytes are written whole; Convert.ToByte throws if the value is outside
                // 0 to 255.
                typeValue = Convert.ToByte(value, CultureInfo.InvariantCulture);
                logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            }

            ioProvider.Writer.Write(typeValue);
        }

        /// <summary>
        ///     Packs a 2-byte signed integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing int16 fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 2-byte signed integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackInt16Field(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            // Convert.ToInt16 throws OverflowException if the value is outside -32768 to 32767.
            var typeValue = Convert.ToInt16(value, CultureInfo.InvariantCulture);
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            ioProvider.Writer.Write(typeValue);
        }

        /// <summary>
        ///     Packs a 2-byte unsigned integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing uint16 fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 2-byte unsigned integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackUInt16Field(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            ushort typeValue;
            if (layout.Mask != null)
            {
                // The range is checked before masking, so a value too wide for the field throws
                // instead of being cut off without notice.
                ValidateMaskedFieldForOverflow(Convert.ToUInt32(value, CultureInfo.InvariantCulture), layout);

                // Pack applies shift then mask. For example, IntMask(15, 4) has a shift of 12, so
                // a value of 5 becomes 0x5000.
                var maskedValue = (ushort)layout.Mask.Apply(
                    Convert.ToInt32(value, CultureInfo.InvariantCulture),
                    MaskApplication.Pack);

                // With fewer than 2 bytes left, the stream is extended and nothing can be merged.
                if ((ioProvider.Writer.BaseStream.Length - ioProvider.Writer.BaseStream.Position) < 2)
                {
                    // just set the new value and move on
                    ioProvider.Writer.BaseStream.SetLength(ioProvider.Writer.BaseStream.Position + 2);
                    typeValue = maskedValue;
                }
                else
                {
                    // The reader and writer appear to share the stream position: the reader moves
                    // back two bytes so that the write lands on the bytes just read.
                    var current = ioProvider.Reader.ReadUInt16();

                    // back up two positions.
                    ioProvider.Reader.BaseStream.Position -= 2;

                    // logical or the current value with the unmasked spot with the new masked value
                    typeValue = (ushort)(current | maskedValue);
                }

                logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, Convert.ToUInt16(value, CultureInfo.InvariantCulture), layout.Mask.BitOffset, layout.Mask.BitSize, (ushort)layout.Mask.Mask);
                // The full 2 bytes are written, holding the sibling bits merged in above.
                ioProvider.Writer.Write(typeValue);
                // After the write, the position moves back by whole bytes below the field, so the
                // next packed field can share those bytes.
                AdjustStreamPointerForMaskedWrite(ioProvider.Writer, layout.Mask);
            }
            else
            {
                // Unmasked UInt16 values outside 0 to 65535 make Convert throw.
                typeValue = Convert.ToUInt16(value, CultureInfo.InvariantCulture);
                logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
                ioProvider.Writer.Write(typeValue);
            }
        }

        /// <summary>
        ///     Packs a 4-byte signed integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing int32 fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 4-byte signed integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackInt32Field(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            var typeValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            // Only layout.Size bytes are written, so a 3-byte Int32 field is stored in 3 bytes.
            ioProvider.Writer.Write(typeValue, layout.Size);
        }

        /// <summary>
        ///     Packs a 4-byte unsigned integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing uint32 fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 4-byte unsigned integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackUInt32Field(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            var typeValue = Convert.ToUInt32(value, CultureInfo.InvariantCulture);
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            // Size may be 3 for a masked field. This path does not apply the mask, so the value is
            // written shifted by nothing.
            ioProvider.Writer.Write(typeValue, layout.Size);
        }

        /// <summary>
        ///     Packs an 8-byte signed integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing int64 fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 8-byte signed integer.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackInt64Field(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            var typeValue = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            // The Int64 size may be below 8 for masked fields, and only that many bytes are
            // written.
            ioProvider.Writer.Write(typeValue, layout.Size);
        }

        /// <summary>
        ///     Packs an 8-byte unsigned integer field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing uint64 fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">The layout of the 8-byte unsigned integer field.</param>
        /// <param name="value">The value to pack.</param>
        /// <param name="dataAreaBaseOffset">
        ///     The absolute base offset of the data area in the partition where the field is being
        ///     packed.
        /// </param>
        internal static void PackUInt64Field(PartitionIOProvider ioProvider, LogHelper logHelper, IntFieldLayout layout, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            var typeValue = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            logHelper.LogIntegerField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, typeValue);
            // The UInt64 size may be below 8 for masked fields, and only that many bytes are
            // written.
            ioProvider.Writer.Write(typeValue, layout.Size);
        }

        /// <summary>
        ///     Unpacks a 1-byte signed integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 1-byte signed integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackSByteField(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            var value = reader.ReadSByte();

            var field = new IntField<sbyte>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks a 1-byte unsigned integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 1-byte unsigned integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackByteField(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            // The whole byte is read; the mask below picks out this field's bits.
            var value = reader.ReadByte();

            if (layout.Mask != null)
            {
                // apply the mask to the value
                value = (byte)layout.Mask.Apply(value, MaskApplication.Unpack);
            }

            var field = new IntField<byte>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks a 2-byte signed integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 2-byte signed integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackInt16Field(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            // Int16 fields are never masked, because signed types cannot be masked.
            var value = reader.ReadInt16();

            var field = new IntField<Int16>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks a 2-byte unsigned integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 2-byte unsigned integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackUInt16Field(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            var value = reader.ReadUInt16();

            if (layout.Mask != null)
            {
                // This removes sibling bits and moves the field down to bit 0.
                value = (ushort)layout.Mask.Apply(value, MaskApplication.Unpack);

                // back up the stream position if we're dealing with a multi-byte integer shifted left with a bit mask
                var positionBackUp = (layout.Mask.BitOffset - layout.Mask.BitSize + 1) / 8;
                if (positionBackUp > 0)
                {
                    reader.BaseStream.Position -= positionBackUp;
                }
            }

            var field = new IntField<UInt16>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks a 4-byte signed integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 4-byte signed integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackInt32Field(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            int value = 0;

            // Int32 fields may be stored in 3 bytes (see the size rules above), and the read
            // length must match the packed length.
            if (layout.Size == 3)
            {
                value = reader.ReadInt32(3);
            }
            else
            {
                value = reader.ReadInt32();
            }

            var field = new IntField<Int32>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks a 4-byte unsigned integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 4-byte unsigned integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackUInt32Field(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            uint value;

            // When whole bytes lie below the field, fewer bytes are read. For example, IntMask(31,
            // 8) gives (31 - 8 + 1) / 8 = 3, so 1 byte is read.
            if (layout.Mask != null)
            {
                // back up the stream position if we're dealing with a multi-byte integer shifted left with a bit mask
                var positionBackUp = (layout.Mask.BitOffset - layout.Mask.BitSize + 1) / 8;
                if (positionBackUp > 0)
                {
                    var bytesToRead = 4 - positionBackUp;
                    value = reader.ReadUInt32(bytesToRead);
                }
                else
                {
                    value = reader.ReadUInt32(4);
                }

                // This masks and shifts the value down to the field's own bits.
                value = layout.Mask.Apply(value, MaskApplication.Unpack);
            }
            else
            {
                value = reader.ReadUInt32(4);
            }

            var field = new IntField<UInt32>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks an 8-byte signed integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 8-byte signed integer field.</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackInt64Field(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            // layout.Size bytes are read, which matches the pack side for short 64-bit fields.
            var value = reader.ReadInt64(layout.Size);

            var field = new IntField<Int64>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Unpacks an 8-byte unsigned integer field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">The layout of the 8-byte unsigned integer field..</param>
        /// <param name="unpackedFields"><see cref="FieldCollection" /> used to add the unpacked field to.</param>
        /// <param name="offset">Absolute offset of the unpacked field in the partition.</param>
        private void UnpackUInt64Field(ByteBufferStreamReader reader, IntFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            // layout.Size bytes are read, which matches the pack side for short 64-bit fields.
            var value = reader.ReadUInt64(layout.Size);

            var field = new IntField<UInt64>(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        ///     Adjusts the writer's stream position for writing integer fields if the specified mask
        ///     extends over multiple bytes.
        /// </summary>
        /// <param name="writer">ByteBufferStreamWriter used to write the integer field.</param>
        /// <param name="mask">IntMask object used to write the integer field.</param>
        private static void AdjustStreamPointerForMaskedWrite(ByteBufferStreamWriter writer, IntMask mask)
        {
            // back up the stream pointer as necessarry if the mask is appropriate
            int offsetCorrection = (mask.BitOffset - mask.BitSize + 1) / 8;
            if (offsetCorrection > 0)
            {
                writer.BaseStream.Position -= offsetCorrection;
            }
        }

        /// <summary>
        ///     Validates the value to make sure it doesn't overflow the mask.
        /// </summary>
        /// <param name="value">Value used to pack the bit masked field.</param>
        /// <param name="layout">int-based field layout that has the bit mask.</param>
        private static void ValidateMaskedFieldForOverflow(UInt32 value, IntFieldLayout layout)
        {
            // This is the largest value that fits in BitSize bits. For example, BitSize 4 gives
            // 15.
            int maxValue = (1 << layout.Mask.BitSize) - 1;

            // A value of exactly maxValue is allowed.
            if (value > maxValue)
            {
                throw new OverflowException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Cannot pack field {0}: pack value {1} exceeds field max value of {2}",
                        layout.Name,
                        value,
                        maxValue));
            }
        }
    }

    /// <summary>
    ///     Bit mask for integer-based fields.
    /// </summary>
    public class IntMask : INumericMask<int>
    {
        /// <summary>
        ///     Shift value used to shift a masked value.
        /// </summary>
        private readonly int shift;

        /// <summary>
        ///     Initializes a new instance of the <see cref="IntMask" /> class.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         The bit offset is the distance, expressed in number of bits, of the field
        ///         from the end of the byte buffer with the field.
        ///     </para>
        /// </remarks>
        /// <param name="bitOffset">
        ///     Bit offset of the field in the field's byte buffer.
        /// </param>
        /// <param name="bitSize">The size, expressed in number of bits, of the field.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     <paramref name="bitOffset" /> is negative or exceeds
        ///     <see cref="MaxBitOffset" /> bits or <paramref name="bitSize" /> is negative or
        ///     exceeds <see cref="MaxBitSize" /> bits or the <c>bitSize - bitOffset + 1</c> is
        ///     negative.
        /// </exception>
        public IntMask(int bitOffset, int bitSize)
        {
            // The bit offset must lie within 0 to 63.
            if ((bitOffset < 0) || (bitOffset > MaxBitOffset))
            {
                throw new ArgumentOutOfRangeException("bitOffset");
            }

            // The bit size must lie within 1 to 64.
            if ((bitSize <= 0) || (bitSize > MaxBitSize))
            {
                throw new ArgumentOutOfRangeException("bitSize");
            }

            // The field must fit at or below its top bit. For example, offset 3 with size 5 would
            // need a negative shift.
            if ((bitOffset - bitSize + 1) < 0)
            {
                throw new ArgumentOutOfRangeException("bitSize");
            }

            Mask = GenerateMask(bitOffset, bitSize, out shift);

            BitOffset = bitOffset;
            BitSize = bitSize;
        }

        /// <summary>
        ///     Generates the int-based bit mask and right shift value that can
        ///     be used to mask the proper field with a bit mask.
        /// </summary>
        /// <param name="bitOffset">Bit offset in the byte where the field is located.</param>
        /// <param name="bitSize">Size of the int-based field.</param>
        /// <param name="shift">
        ///     Returned shift value used to right shift (unpack) from and left
        ///     shift (pack) to the bit position of the field's mask.
        /// </param>
        /// <returns>Returns the int-based mask.</returns>
        private int GenerateMask(int bitOffset, int bitSize, out int shift)
        {
            // The shift is the position of the field's lowest bit. For example, offset 7 with size
            // 3 gives a shift of 5.
            shift = bitOffset - bitSize + 1;

            // The result keeps bitSize one-bits starting at the shift. For example, offset 7 with
            // size 3 gives 0b111 << 5 = 0xE0. With bitSize 32 or more, C# masks the shift count of
            // an int, so the result is not a full run of ones.
            return ((1 << bitSize) - 1) << shift;
        }

        /// <summary>
        ///     Gets the maximum bit offset.
        /// </summary>
        /// <remarks>
        ///     This property returns 63.
        /// </remarks>
        public int MaxBitOffset { get; } = 63;

        /// <summary>
        ///     Gets the maximum bit size.
        /// </summary>
        /// <remarks>
        ///     This property returns 64.  There is no default value for the constructor
        ///     parameter bitSize.  The user must always specify a
        ///     valid bit size.
        /// </remarks>
        public int MaxBitSize { get; } = 64;

        /// <summary>
        ///     Gets the bit offset of the bit mask.
        /// </summary>
        public int BitOffset { get; }

        /// <summary>
        ///     Gets the size of the bit mask.
        /// </summary>
        public int BitSize { get; }

        /// <summary>
        ///     Gets the shift value used to shift a masked field.
        /// </summary>
        public int Shift => shift;

        /// <summary>
        ///     Gets the bit mask.
        /// </summary>
        public int Mask { get; }

        /// <summary>
        ///     Applies this bit mask to the provided value.
        /// </summary>
        /// <param name="value">Value to be unpacked from, or packed to, the byte.</param>
        /// <param name="application">Enumeration constant to indicate how to apply the mask.</param>
        /// <returns>The value after the mask has been applied.</returns>
        public int Apply(int value, MaskApplication application)
        {
            if (application == MaskApplication.Unpack)
            {
                // The unsigned right shift >>> is used so that a field reaching bit 31 does not
                // bring in copies of the sign bit.
                return (value & Mask) >>> shift;
            }
            else
            {
                // Bits shifted above the mask are dropped here, so values too large are cut off
                // silently unless they were checked beforehand.
                return (value << shift) & Mask;
            }
        }

        /// <summary>
        ///     Masks an unsigned integer.
        /// </summary>
        /// <param name="value">Value to be unpacked from, or packed to, the byte.</param>
        /// <param name="application">Enumeration constant to indicate how to apply the mask.</param>
        /// <returns>The value after the mask has been applied.</returns>
        public uint Apply(uint value, MaskApplication application)
        {
            if (application == MaskApplication.Unpack)
            {
                // On uint values >> is already a logical shift.
                return ((value & (uint)Mask) >> shift);
            }
            else
            {
                return ((value << shift) & (uint)Mask);
            }
        }
    }

    /// <summary>
    ///     Layout that describes an IPv4 or IPv6 address field.
    /// </summary>
    /// <remarks>
    ///     The size of an IP address field is always 16 bytes, whether the
    ///     address is IPv4 or IPv6.
    /// </remarks>
    public class IPAddressFieldLayout : FieldLayout
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="IPAddressFieldLayout" /> class.
        /// </summary>
        /// <param name="name">Name of the field.</param>
        /// <param name="byteOffset">Byte offset of the field in the partition.</param>
        /// <param name="addressType">Address type (IPv4 or IPv6).</param>
        /// <exception cref="ArgumentException">
        ///     <paramref name="addressType" /> is not a valid enumeration constant.
        /// </exception>
        public IPAddressFieldLayout(string name, int byteOffset, IPAddressType addressType)
            : base(name, TypeCode.Object, byteOffset, FieldJustification.Left)
        {
            // Enum.IsDefined rejects values cast from an integer that are not named members.
            if (!Enum.IsDefined(typeof(IPAddressType), addressType))
            {
                throw new ArgumentException("addressType");
            }

            AddressType = addressType;
        }

        /// <summary>
        ///     Gets the size in bytes of the field in an IPPS partition.
        /// </summary>
        /// <remarks>
        ///     Currently the size of the IP address field is always 16 bytes.
        /// </remarks>
        public override int Size => 16;

        /// <summary>
        ///     Gets the type of IP address in the field.
        /// </summary>
        public IPAddressType AddressType { get; }

        /// <summary>
        ///     Packs an IP Address field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing byte fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="value">Byte array representing the IP address.</param>
        /// <param name="dataAreaBaseOffset">
        ///     Absolute base offset of the data area in the partition where
        ///     the field is being packed.
        /// </param>
        public override void Pack(PartitionIOProvider ioProvider, LogHelper logHelper, object value, long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + Offset;

            var typeValue = (byte[])value;

            // A null address is packed as 16 zero bytes and an error is logged, rather than
            // throwing an exception.
            if (typeValue == null)
            {
                typeValue = new byte[16];
                Loger.Error("IP Address field is null", Name);
            }

            // IPv4 values must already be padded to 16 bytes; any other length throws.
            if (typeValue.Length != 16)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid field size for IP address field {0}",
                    Name);

                throw new LegacyCommonException(CommonErrorCode.PackingInvalidValue, message);
            }

            logHelper.LogIPAddressField(
                ioProvider.Logger,
                Name,
                ioProvider.Writer.BaseStream.Position,
                Enum.GetName(typeof(IPAddressType), AddressType),
                typeValue,
                0,
                typeValue.Length);
            ioProvider.Writer.Write(typeValue, 0, typeValue.Length);
        }

        /// <summary>
        ///     Unpacks the IP Address field in the data area of an IPPS header or list entry block.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="unpackedFields">FieldCollection used to add the unpacked field to.</param>
        /// <param name="baseOffset">Base offset for calculating the absolute field offset.</param>
        public override void Unpack(ByteBufferStreamReader reader, FieldCollection unpackedFields, int baseOffset)
        {
            UnpackIPAddressField(reader, this, unpackedFields, baseOffset + Offset);
        }

        /// <summary>
        ///     Private helper method for unpacking an IP address field.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">Layout for IP address field in this IPPS partition.</param>
        /// <param name="unpackedFields">FieldCollection used to add the unpacked field to.</param>
        /// <param name="offset">Offset of this field relative to the data area base offset.</param>
        private void UnpackIPAddressField(ByteBufferStreamReader reader, IPAddressFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            var ipAddressField = new IPAddressField(layout);
            // A short read means the block ends before the 16-byte field, so an IOException is
            // thrown instead of returning partial bytes.
            if (reader.Read(ipAddressField.Value, 0, ipAddressField.Value.Length) != ipAddressField.Value.Length)
            {
                throw new System.IO.IOException();
            }

            unpackedFields.Add(ipAddressField);
        }
    }

    /// <summary>
    ///     Layout that describes an Item reference a field.
    /// </summary>
    /// <remarks>
    ///     A reference field is always 4 bytes.  An item ID takes two bytes and
    ///     an item type takes two bytes.
    /// </remarks>
    public class ItemReferenceFieldLayout : ReferenceFieldLayout
    {
        /// <summary>
        ///     IshType of the field.
        /// </summary>
        private readonly IshType ishType;

        /// <summary>
        ///     Relationship between the host field and the referenced field.
        /// </summary>
        private readonly ReferenceRelationship relationship;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ItemReferenceFieldLayout" /> class.
        /// </summary>
        /// <param name="name">Name of the reference field.</param>
        /// <param name="byteOffset">Byte offset in the partition where the field is located.</param>
        /// <param name="ishType">IshType for the field.</param>
        /// <param name="relationship">Relationship to the host field.</param>
        /// <exception cref="ArgumentNullException"><paramref name="ishType" /> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="relationship" /> is an invalid enum constant.</exception>
        public ItemReferenceFieldLayout(string name, int byteOffset, IshType ishType, ReferenceRelationship relationship)
            : base(name, TypeCode.Int32, byteOffset)
        {
            // The relationship is checked before ishType, so an invalid relationship is reported
            // ahead of a null ishType.
            if (!Enum.IsDefined(typeof(ReferenceRelationship), relationship))
            {
                throw new ArgumentException("relationship");
            }

            this.ishType = ishType ?? throw new ArgumentNullException("ishType");
            this.relationship = relationship;
        }

        /// <summary>
        ///     Gets the IshType of the field being referenced.
        /// </summary>
        public override IshType ReferencedIshType => ishType;

        /// <summary>
        ///     Gets the relationship between the host field and the referenced field.
        /// </summary>
        public override ReferenceRelationship Relationship => relationship;

        /// <summary>
        ///     Gets the size in bytes of the field in an IPPS partition.
        /// </summary>
        public override int Size => 4;

        /// <summary>
        ///     Packs a reference field.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing byte fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="value">Value to pack in the reference field.</param>
        /// <param name="dataAreaBaseOffset">
        ///     Absolute base offset of the data area in the partition where
        ///     the field is being packed.
        /// </param>
        public override void Pack(PartitionIOProvider ioProvider, LogHelper logHelper, object value, long dataAreaBaseOffset)
        {
            PackItemReferenceField(ioProvider, logHelper, this, value, dataAreaBaseOffset);
        }

        /// <summary>
        ///     Unpacks the reference field in the data area of an IPPS header or list entry block.
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="unpackedFields">FieldCollection used to add the unpacked field to.</param>
        /// <param name="baseOffset">Base offset for calculating the absolute field offset.</param>
        public override void Unpack(ByteBufferStreamReader reader, FieldCollection unpackedFields, int baseOffset)
        {
            UnpackIshItemReferenceField(reader, this, unpackedFields, baseOffset + Offset);
        }

        /// <summary>
        ///     Private helper method for packing an ItemReferenceFieldLayout object.
        /// </summary>
        /// <param name="ioProvider">IO provider object that has reader and writer objects for writing byte fields.</param>
        /// <param name="logHelper">The LogHelper object that handles writing a log of the packing.</param>
        /// <param name="layout">Layout of the Item reference field.</param>
        /// <param name="value">Value to be packed.</param>
        /// <param name="dataAreaBaseOffset">Base offset of the data area in the partition.</param>
        private void PackItemReferenceField(
            PartitionIOProvider ioProvider,
            LogHelper logHelper,
            ItemReferenceFieldLayout layout,
            object value,
            long dataAreaBaseOffset)
        {
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            // Values that are not an IshItemName are packed as type 0 and id 0, and a warning is
            // logged.
            IshItemName ishItemName = new IshItemName(0, 0);
            if (value is IshItemName)
            {
                IshItemName reference = (IshItemName)value;
                ishItemName = reference;
            }
            else
            {
                Loger.Warn("Packing incorrect reference field of Position", ioProvider.Writer.BaseStream.Position.ToString());
            }

            logHelper.LogItemReferenceField(
                ioProvider.Logger,
                layout.Name,
                ioProvider.Writer.BaseStream.Position,
                (ushort)ishItemName.Type,
                (ushort)ishItemName.Id);
            // Type is written before id, and unpacking reads them in the same order.
            ioProvider.Writer.Write((ushort)ishItemName.Type);
            ioProvider.Writer.Write((ushort)ishItemName.Id);
        }

        /// <summary>
        ///     Private helper method for unpacking an Item reference field
        /// </summary>
        /// <param name="reader">ByteBufferStreamReader used to read the field.</param>
        /// <param name="layout">Layout of the Item reference field.</param>
        /// <param name="unpackedFields">FieldCollection used to add the unpacked field to.</param>
        /// <param name="offset">Offset of this field relative to the data area base offset.</param>
        private void UnpackIshItemReferenceField(ByteBufferStreamReader reader, ItemReferenceFieldLayout layout, FieldCollection unpackedFields, int offset)
        {
            reader.BaseStream.Position = offset;

            UInt16 typeValue = reader.ReadUInt16();
            UInt16 idValue = reader.ReadUInt16();

            // The type goes in the high 16 bits and the id in the low 16. For example, type 2 and
            // id 5 give 0x00020005.
            IshItemName itemName = new IshItemName(typeValue << 16 | idValue);

            var field = new ItemReferenceField(layout, itemName);
            unpackedFields.Add(field);
        }
    }
}
