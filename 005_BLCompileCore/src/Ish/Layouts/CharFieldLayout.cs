/*
 * Describes a one-character field inside a data area and converts that character between an object
 * value and its stored bytes. Plain characters take one byte (ASCII) or two (Unicode).
 * Binary-coded decimal and binary-coded hex characters occupy a single nibble, so two such fields
 * can share one byte. Pack maps the layout's CharEncoding onto a key of the factory's supported
 * encodings and writes at the data area base plus the field offset, merging nibble fields into the
 * byte already there. Unpack reads at the given base plus offset, decodes according to the
 * encoding and appends one CharField to the collection.
 */
using System;
using System.IO;
using System.Text;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;
using BL.Compile.Definitions;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Core.Encodings;
using BL.Compile.Core.Utility;
using BL.Compile.Engine.Encodings;

namespace BL.Compile.Core.Ish.Layouts
{
    public class CharFieldLayout : FieldLayout
    {
        #region Fields
        /// <summary>
        /// Byte width reported by Size: 2 for Unicode, 1 for ASCII, and also 1 for both nibble
        /// encodings because their nibble lives inside a single byte.
        /// </summary>
        private readonly int size;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds a whole-byte character field. Only Ascii and Unicode are accepted here; any other
        /// encoding, including the nibble ones, throws ArgumentException. Mask stays null, which
        /// tells GetId to keep the base identifier unchanged.
        /// </summary>
        public CharFieldLayout(
            string name,
            CharEncoding encoding,
            int byteOffset)
            : base(name, TypeCode.Char, byteOffset, FieldJustification.Right)
        {
            switch (encoding)
            {
                case CharEncoding.Unicode:
                    this.size = 2;
                    break;
                case CharEncoding.Ascii:
                    this.size = 1;
                    break;
                default:
                    throw new ArgumentException(
                        "encoding");
            }

            this.Encoding = encoding;
            this.Mask = null;
        }

        /// <summary>
        /// Builds a half-byte character field. Only BinaryCodedDecimal and BinaryCodedHex are
        /// accepted, so a nibble encoding is always paired with a Nibble and with the Mask that the
        /// unpack helpers depend on.
        /// </summary>
        public CharFieldLayout(
            string name,
            CharEncoding encoding,
            int byteOffset,
            Nibble nibble)
            : base(name, TypeCode.Char, byteOffset, FieldJustification.Right)
        {
            // IsDefined rejects integers cast to Nibble that match no named member, before they
            // are used to build the mask.
            if (!System.Enum.IsDefined(typeof(Nibble), nibble))
            {
                throw new ArgumentException(
                    "nibble");
            }

            switch (encoding)
            {
                case CharEncoding.BinaryCodedDecimal:
                    this.size = 1;
                    break;
                case CharEncoding.BinaryCodedHex:
                    this.size = 1;
                    break;
                default:
                    throw new ArgumentException(
                        "encoding");
            }

            // The mask is built from the nibble's integer value with a width of 4 bits.
            // UnpackBcdCharacter and UnpackBchCharacter apply it to pull the digit out of the
            // stored byte.
            this.Mask = new IntMask((int)nibble, 4);

            this.Encoding = encoding;
            this.Nibble = nibble;
        }
        #endregion

        #region Public properties
        public override Int32 Size
        {
            get { return this.size; }
        }

        public CharEncoding Encoding { get; private set; }

        public Nibble Nibble { get; private set; }

        public IntMask Mask { get; private set; }
        #endregion

        #region Protected methods
        /// <summary>
        /// Runs when Parent is assigned, which happens after the constructor has set Mask. For
        /// nibble fields, bits 29 to 31 (which the base fills with 7) are cleared and replaced by
        /// Mask.BitOffset. Two fields at the same offset and area but in different nibbles
        /// therefore get different identifiers. For example, a BitOffset of 4 puts 0x80000000 in
        /// those bits.
        /// </summary>
        protected override int GetId()
        {
            uint id = (uint)base.GetId();

            if (this.Mask != null)
            {
                id &= 0x1FFFFFFF;
                id |= (uint)(this.Mask.BitOffset << 29);
            }

            return (int)id;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Delegates to PackCharField with the factory's shared encoding table. value must be a
        /// boxed char, otherwise the (char) cast inside throws.
        /// </summary>
        public override void Pack(
            PartitionIOProvider ioProvider,
            LogHelper logHelper,
            Object value,
            Int64 dataAreaBaseOffset)
        {
            this.PackCharField(
                ioProvider,
                logHelper,
                this,
                EncodingFactory.Instance.SupportedEncodings,
                value,
                dataAreaBaseOffset);
        }

        /// <summary>
        /// The absolute read position is the record's base offset plus this field's offset. For
        /// example, base 100 and offset 6 read from position 106.
        /// </summary>
        public override void Unpack(
            ByteBufferStreamReader reader,
            FieldCollection unpackedFields,
            Int32 baseOffset)
        {
            UnpackCharField(reader, this, unpackedFields, baseOffset + this.Offset);
        }
        #endregion

        #region Implementation
        private void PackCharField(
            PartitionIOProvider ioProvider,
            LogHelper logHelper,
            CharFieldLayout layout,
            Dictionary<StringEncoding, Encoding> encodings,
            object value,
            long dataAreaBaseOffset)
        {
            // Convert the value to a byte array using the requested character encoding
            char[] buffer = new char[1] { (char)value };
            Encoding encoding;
            // Maps the layout's CharEncoding onto the matching StringEncoding key. If that key is
            // absent from the dictionary, the indexer throws KeyNotFoundException.
            switch (layout.Encoding)
            {
                case CharEncoding.Ascii:
                    encoding = encodings[StringEncoding.Ascii];
                    break;
                case CharEncoding.Unicode:
                    encoding = encodings[StringEncoding.Unicode];
                    break;
                case CharEncoding.BinaryCodedDecimal:
                    encoding = encodings[StringEncoding.Bcd];
                    break;
                case CharEncoding.BinaryCodedHex:
                    encoding = encodings[StringEncoding.Bch];
                    break;
                default:
                    throw new LegacyCommonException(
                        CommonErrorCode.NotImplemented,
                        string.Format(CultureInfo.InvariantCulture, "Encoding: {0}", layout.Encoding));
            }

            // The encoder instance comes from a shared dictionary, so its StartNibble is set to
            // this field's nibble right before every GetBytes call.
            if (layout.Encoding == CharEncoding.BinaryCodedDecimal ||
                layout.Encoding == CharEncoding.BinaryCodedHex)
            {
                ((BinaryCodedCharEncoding)encoding).StartNibble = layout.Nibble;
            }

            // For the nibble encodings, only dataBytes[0] is used by the merge below.
            Byte[] dataBytes = encoding.GetBytes(buffer);

            // Write the character to the stream using the correct characterset
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            // Plain characters overwrite all of their bytes directly. Nibble characters need a
            // read-modify-write so that the other half of the shared byte survives.
            if (layout.Encoding == CharEncoding.Ascii ||
                layout.Encoding == CharEncoding.Unicode)
            {
                logHelper.LogCharField(
                    ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, encoding.EncodingName,
                    (char)value, dataBytes, 0, dataBytes.Length);

                ioProvider.Writer.BaseStream.Write(dataBytes, 0, dataBytes.Length);
            }
            else if (layout.Encoding == CharEncoding.BinaryCodedDecimal ||
                     layout.Encoding == CharEncoding.BinaryCodedHex)
            {
                // Reads the byte currently stored at the field offset; it holds the neighbouring
                // nibble that must be preserved.
                Byte currentValue = ioProvider.Reader.ReadByte();

                Byte newValue;
                // Example: with an existing byte of 0x5A, the digit 7 in the high nibble gives
                // 0x70 | 0x0A = 0x7A. The same digit in the low nibble, if the encoder yields
                // 0x07, gives 0x50 | 0x07 = 0x57.
                if (layout.Nibble == Nibble.High)
                {
                    // The encoder already puts the digit in the upper half; it is combined with
                    // the low half of the existing byte.
                    newValue = (Byte)(dataBytes[0] | (currentValue & 0x0F));
                }
                else
                {
                    // The 0xF0 mask keeps the existing high nibble, so the low-nibble result
                    // combines it with dataBytes[0].
                    newValue = (Byte)(((currentValue & 0xF0) | (dataBytes[0] & 0xFF)));
                }

                ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;

                // This overload logs only the single data byte together with a flag telling
                // whether it went to the high nibble.
                logHelper.LogCharField(
                            ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, encoding.EncodingName,
                            (char)value, dataBytes[0], (layout.Nibble == Nibble.High));

                // The read above advanced the stream by one byte, so the position is set back to
                // the field offset before this write.
                ioProvider.Writer.BaseStream.WriteByte(newValue);
            }
            else
            {
                throw new LegacyCommonException(
                    CommonErrorCode.NotImplemented,
                    string.Format(CultureInfo.InvariantCulture, "Encoding: {0}", layout.Encoding));
            }
        }

        /// <summary>
        /// Dispatches on Encoding to one reader per encoding and appends exactly one CharField on
        /// success. A read failure or InvalidDataException propagates before anything is added to
        /// the collection.
        /// </summary>
        private void UnpackCharField(
            ByteBufferStreamReader reader,
            CharFieldLayout layout,
            FieldCollection unpackedFields,
            Int32 offset)
        {
            // Read the character from the stream using the correct characterset
            char value;
            switch (layout.Encoding)
            {
                case CharEncoding.Unicode:
                    value = UnpackUnicodeCharacter(reader, offset);
                    break;
                case CharEncoding.Ascii:
                    value = UnpackAciiCharacter(reader, offset);
                    break;
                case CharEncoding.BinaryCodedDecimal:
                    value = UnpackBcdCharacter(reader, layout, offset);
                    break;
                case CharEncoding.BinaryCodedHex:
                    value = UnpackBchCharacter(reader, layout, offset);
                    break;
                default:
                    throw new LegacyCommonException(
                        CommonErrorCode.NotImplemented,
                        string.Format(CultureInfo.InvariantCulture, "Encoding: {0}", layout.Encoding));
            }

            CharField charField = new CharField(layout, value);
            unpackedFields.Add(charField);
        }

        private char UnpackAciiCharacter(ByteBufferStreamReader reader, Int32 offset)
        {
            reader.BaseStream.Position = offset;
            // Convert.ToChar maps the byte to the char with the same code, so 0x41 gives 'A' and
            // bytes above 0x7F give code points up to U+00FF rather than failing.
            return Convert.ToChar(reader.ReadByte());
        }

        private char UnpackUnicodeCharacter(ByteBufferStreamReader reader, Int32 offset)
        {
            reader.BaseStream.Position = offset;
            byte[] dataBytes = reader.ReadBytes(2);

            char[] chars = new char[1];
            // Encoding.Unicode decodes little-endian UTF-16, so the bytes 0x41 0x00 give 'A'. If
            // fewer than two bytes are available, the decoder emits nothing and chars[0] keeps its
            // default '\0'.
            System.Text.Encoding.Unicode.GetDecoder().GetChars(dataBytes, 0, dataBytes.Length, chars, 0);

            return chars[0];
        }

        private char UnpackBcdCharacter(ByteBufferStreamReader reader, CharFieldLayout layout, Int32 offset)
        {
            reader.BaseStream.Position = offset;

            Byte data = reader.ReadByte();
            // Mask is non-null here because the BCD encoding can only be set by the nibble
            // constructor. The masked result is the digit value.
            data = (Byte)layout.Mask.Apply(data, MaskApplication.Unpack);

            if (data > 9)
            {
                throw new InvalidDataException();
            }

            // '0' + data is integer arithmetic: data 7 gives 55, which Convert.ToChar turns into
            // '7'.
            return Convert.ToChar('0' + data);
        }

        private char UnpackBchCharacter(ByteBufferStreamReader reader, CharFieldLayout layout, Int32 offset)
        {
            const string bcdChars = "0123456789ABCDEF";

            reader.BaseStream.Position = offset;

            Byte data = reader.ReadByte();
            data = (Byte)layout.Mask.Apply(data, MaskApplication.Unpack);

            if (data > 15)
            {
                throw new InvalidDataException();
            }

            // Values 0 to 15 index the digit table directly, so 11 gives 'B'. Larger values were
            // already rejected above with InvalidDataException.
            return bcdChars[data];
        }
        #endregion
    }
}
