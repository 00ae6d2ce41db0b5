using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using BL.Compile.Definitions;
using BL.Compile.Core.Encodings;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Interface.CPValue;
using BL.Compile.Core.Utility;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.Ish.Layouts
{
    /// <summary>
    /// Describes structure and characteristics of the standard String field.
    /// </summary>
    public class StringFieldLayout : FieldLayout
    {
        /// <summary>
        /// Field Size in bytes
        /// </summary>
        private readonly int size;

        /// <summary>
        /// Initializes a new instance of the StringFieldLayout class with 
        /// a null terminator.
        /// </summary>
        /// <param name="name">Field name</param>
        /// <param name="encoding">Encoding method to use to translate between byte buffer and string</param>
        /// <param name="offset">Field Offset</param>
        /// <param name="justification">Field Justification method</param>
        /// <param name="stringLength">Field Length of the string in characters</param>
        public StringFieldLayout(string name, StringEncoding encoding, int offset, FieldJustification justification, int stringLength)
            : this(name, encoding, offset, justification, stringLength, '\0')
        {
        }

        /// <summary>
        /// Initializes a new instance of the StringFieldLayout class.
        /// </summary>
        /// <param name="name">Field name</param>
        /// <param name="encoding">Encoding method to use to translate between byte buffer and string</param>
        /// <param name="offset">Field Offset</param>
        /// <param name="justification">Field Justification method</param>
        /// <param name="stringLength">Field Length of the string in characters</param>
        /// <param name="terminator">Field Terminator character for BinCodedChar encodings</param>
        public StringFieldLayout(string name, StringEncoding encoding, int offset, FieldJustification justification, int stringLength, char terminator)
            : base(name, System.TypeCode.String, offset, justification)
        {
            // A length of zero or less would give a zero or negative byte Size.
            if (stringLength <= 0)
            {
                throw new System.ArgumentOutOfRangeException("stringLength");
            }

            // Size is the byte width on disk: ASCII and UTF-8 use one byte per character, Unicode
            // two, packed decimal two digits per byte.
            switch (encoding)
            {
                case StringEncoding.Ascii:
                case StringEncoding.UTF8:
                    this.size = stringLength;
                    break;

                case StringEncoding.Unicode:
                    this.size = stringLength * 2;
                    break;

                case StringEncoding.BcdLittleEndian:
                case StringEncoding.BcdBigEndian:
                    // Odd digit counts round up, for example 5 digits need 3 bytes.
                    this.size = (int)Math.Ceiling((double)stringLength / 2);
                    break;

                default:
                    // Any other encoding value is rejected before the field gets a size.
                    throw new System.ArgumentException("encoding");
            }

            // Justification is checked before the terminator because only LSB-justified fields
            // stop on a terminator.
            this.ValidateJustification(justification, encoding);
            if (justification == FieldJustification.LsbJustified)
            {
                this.ValidateTerminator(encoding, terminator);
            }

            this.Encoding = encoding;
            this.StringLength = stringLength;
            this.Terminator = terminator;
        }

        /// <summary>
        /// Gets the Field Size in bytes
        /// </summary>
        public override int Size
        {
            get { return this.size; }
        }

        /// <summary>
        /// Gets the Encoding method to use to translate between byte buffer and string
        /// </summary>
        public StringEncoding Encoding { get; private set; }

        /// <summary>
        /// Gets the Field Terminator character for BinCodedChar encodings
        /// </summary>
        public char Terminator { get; private set; }

        /// <summary>
        /// Gets the Length of the string in characters
        /// </summary>
        public int StringLength { get; private set; }

        /// <summary>
        /// Packs the field
        /// </summary>
        /// <param name="ioProvider">Partition IO Provider</param>
        /// <param name="logHelper">Logging helper</param>
        /// <param name="value">Field value to pack</param>
        /// <param name="dataAreaBaseOffset">Block Data Area base offset</param>
        public override void Pack(PartitionIOProvider ioProvider, Utility.LogHelper logHelper, object value,long dataAreaBaseOffset)
        {
            this.PackStringField(ioProvider, logHelper, this, BL.Compile.Engine.Encodings.EncodingFactory.Instance.SupportedEncodings, value, dataAreaBaseOffset);
        }

        /// <summary>
        /// Unpacks the field
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="unpackedFields">Collection of unpacked fields from this block</param>
        /// <param name="baseOffset">Offset of the block in the file</param>
        public override void Unpack(ByteBufferStreamReader reader, Collections.FieldCollection unpackedFields, int baseOffset)
        {
            this.UnpackStringField(reader, this, unpackedFields, baseOffset + this.Offset);
        }

        /// <summary>
        /// Validate justification
        /// </summary>
        /// <param name="justification">Field Justification method</param>
        /// <param name="encoding">Encoding method to use to translate between byte buffer and string</param>
        private void ValidateJustification(FieldJustification justification, StringEncoding encoding)
        {
            if (encoding == StringEncoding.Ascii || encoding == StringEncoding.Unicode)
            {
                if (justification != FieldJustification.LsbJustified)
                {
                    throw new System.ArgumentException("justification");
                }
            }
        }

        /// <summary>
        /// Validate terminator
        /// </summary>
        /// <param name="encoding">Encoding method to use to translate between byte buffer and string</param>
        /// <param name="terminator">Terminator character</param>
        /// <exception cref="ArgumentException">Throws in case of invalid parameters</exception>
        private void ValidateTerminator(StringEncoding encoding, char terminator)
        {
            // Text encodings must use the null terminator; any other character throws.
            if (encoding == StringEncoding.Ascii || encoding == StringEncoding.Unicode || encoding == StringEncoding.UTF8)
            {
                if (terminator.CompareTo('\0') != 0)
                {
                    throw new System.ArgumentException("terminator");
                }
            }
            else if (encoding == StringEncoding.BcdLittleEndian || encoding == StringEncoding.BcdBigEndian)
            {
                // Packed decimal terminators must be one nibble character, 0 to 9 or A to F in
                // upper case; lower case is rejected.
                if (terminator.CompareTo('0') < 0)
                {
                    throw new System.ArgumentException("terminator");
                }

                if (terminator.CompareTo('9') > 0)
                {
                    if ((terminator.CompareTo('A') < 0) || (terminator.CompareTo('F') > 0))
                    {
                        throw new System.ArgumentException("terminator");
                    }
                }
            }
            else
            {
                // Only the five supported encodings are valid; anything else throws.
                throw new System.ArgumentException("encoding");
            }
        }

        /// <summary>
        /// Packs a String field to the binary database
        /// </summary>
        /// <param name="ioProvider">Partition IO Provider</param>
        /// <param name="logHelper">Logging helper</param>
        /// <param name="layout">Field layout</param>
        /// <param name="encodings">The string encodings used for this field</param>
        /// <param name="value">Field value to pack</param>
        /// <param name="dataAreaBaseOffset">Block Data Area base offset</param>
        private void PackStringField(PartitionIOProvider ioProvider, Utility.LogHelper logHelper, StringFieldLayout layout, Dictionary<StringEncoding, System.Text.Encoding> encodings, object value, long dataAreaBaseOffset)
        {
            string val;
            // Null and the two CPValue markers all pack as an empty string, which is then padded
            // to full width.
            if (value != null && value != CPValue.NotExist && value != CPValue.NullValue)
            {
                val = System.Convert.ChangeType(value, System.TypeCode.String, CultureInfo.InvariantCulture) as string;
            }
            else
            {
                val = string.Empty;
            }
            // The length check counts characters, so a UTF-8 value can pass here and still fail
            // the byte size check below.
            if (val.Length > layout.StringLength)
            {
                throw new System.ArgumentOutOfRangeException("value");
            }

            int paddingCount = 0;
            int stringLength = layout.StringLength;

            //For case of UTF-8, size of value will be in bytes, must calculate that value accordingly
            if(layout.Encoding == StringEncoding.UTF8)
            {
                // UTF-8 padding is measured in bytes: with StringLength 10 and "é" taking 2 bytes,
                // 8 pad characters are added, giving a target length of 1 + 8 = 9 characters and
                // 10 bytes.
                int actualSize = encodings[StringEncoding.UTF8].GetByteCount(val);
                paddingCount = stringLength - actualSize;
                stringLength = val.Length + paddingCount;
            }
            else
            {
                paddingCount = stringLength - val.Length;
            }
            

            string paddedVal;

            // No padding is added when the value already fills the field, or when a UTF-8 value
            // needs more bytes than the field has.
            if (paddingCount > 0)
            {
                if (layout.Justification == FieldJustification.LsbJustified)
                {
                    // LSB-justified values are padded on the right with the terminator, the same
                    // character Unpack stops at.
                    paddedVal = val.PadRight(stringLength, layout.Terminator);
                }
                else
                {
                    switch (layout.Encoding)
                    {
                        case StringEncoding.Unicode:
                        case StringEncoding.Ascii:
                            // MSB-justified text is padded on the left with nulls to the full
                            // character count.
                            paddedVal = val.PadLeft(layout.StringLength, '\0');
                            break;

                        case StringEncoding.BcdLittleEndian:
                        case StringEncoding.BcdBigEndian:
                            // MSB-justified packed decimal is padded on the left with the digit 0.
                            paddedVal = val.PadLeft(layout.StringLength, '0');
                            break;

                        default:
                            // MSB-justified UTF-8 reaches this case and throws.
                            throw new LegacyCommonException(
                                CommonErrorCode.IshFieldLayoutInvalidEncoding,
                                string.Format(CultureInfo.InvariantCulture, "Encoding: {0}", layout.Encoding));
                    }
                }
            }
            else
            {
                paddedVal = val;
            }

            var enc = encodings[layout.Encoding];
            // The shared packed decimal encoding has its start nibble set on every pack, before
            // GetBytes is called.
            if (layout.Encoding == StringEncoding.BcdLittleEndian || layout.Encoding == StringEncoding.BcdBigEndian)
            {
                ((BinaryCodedCharEncoding)enc).StartNibble = Nibble.Least;
            }
            else if (layout.Encoding == StringEncoding.Unicode)
            {
                // The Unicode byte order must match the writer so Unpack, which follows the
                // reader's byte order, decodes the same characters.
                if (!ioProvider.Writer.IsBigEndian)  // ensure the endianness of the unicode string
                {
                    enc = encodings[StringEncoding.LittleEndianUnicode];    // unicode with little endian
                }
            }

            var strField = enc.GetBytes(paddedVal);
            // The encoded length must equal Size exactly; for example, an oversized UTF-8 value
            // fails here and nothing is written.
            if (strField.Length != layout.Size)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} != {1}", strField.Length, layout.Size)); ;
            }

            // Fields are written at the data area base plus the field offset.
            ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + layout.Offset;
            logHelper.LogStringField(ioProvider.Logger, layout.Name, ioProvider.Writer.BaseStream.Position, enc, layout, paddedVal);
            ioProvider.Writer.BaseStream.Write(strField, 0, strField.Length);
        }

        /// <summary>
        /// Unpacks a String field from the binary database.
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="layout">Field layout</param>
        /// <param name="unpackedFields">Collection of unpacked fields from this block</param>
        /// <param name="offset">Offset of the field in the file</param>
        private void UnpackStringField(ByteBufferStreamReader reader, StringFieldLayout layout, Collections.FieldCollection unpackedFields, int offset)
        {
            string value;
            // The reader side picks its own encodings, apart from the shared encodings that Pack
            // uses.
            switch (layout.Encoding)
            {
                case StringEncoding.Unicode:
                    value = this.UnpackUnicodeString(reader, layout, offset);
                    break;

                case StringEncoding.Ascii:
                    value = this.UnpackAsciiString(reader, layout, offset);
                    break;

                case StringEncoding.BcdLittleEndian:
                case StringEncoding.BcdBigEndian:
                    value = this.UnpackBinaryCodedCharString(reader, layout, offset);
                    break;

                case StringEncoding.UTF8:
                    value = this.UnpackUTF8String(reader, layout, offset);
                    break;

                default:
                    throw new LegacyCommonException(
                                CommonErrorCode.IshFieldLayoutInvalidEncoding,
                                string.Format(CultureInfo.InvariantCulture, "Encoding: {0}", layout.Encoding));
            }

            var field = new BL.Compile.Core.Ish.Fields.StringField(layout, value);
            unpackedFields.Add(field);
        }

        /// <summary>
        /// Unpacks a ASCII string from the binary database.
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="layout">Field layout</param>
        /// <param name="offset">Offset of the field in the file</param>
        /// <returns>Ascii string read from file</returns>
        private string UnpackAsciiString(ByteBufferStreamReader reader, StringFieldLayout layout, int offset)
        {
            return this.UnpackString(reader, layout, System.Text.Encoding.ASCII, offset);
        }

        /// <summary>
        /// Unpacks a Unicode string from the binary database.
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="layout">Field layout</param>
        /// <param name="offset">Offset of the field in the file</param>
        /// <returns>Unicode string read from file</returns>
        private string UnpackUnicodeString(ByteBufferStreamReader reader, StringFieldLayout layout, int offset)
        {
            // The Unicode byte order follows the reader's flag so it matches how Pack wrote it.
            if (reader.BigEndian)
            {
                return this.UnpackString(reader, layout, System.Text.Encoding.BigEndianUnicode, offset);
            }
            else
            {
                return this.UnpackString(reader, layout, System.Text.Encoding.Unicode, offset);
            }
        }

        /// <summary>
        /// Unpacks a UTF-8 string from the binary database.
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="layout">Field layout</param>
        /// <param name="offset">Offset of the field in the file</param>
        /// <returns>UTF-8 string read from file</returns>
        private string UnpackUTF8String(ByteBufferStreamReader reader, StringFieldLayout layout, int offset)
        {
            _ = reader.BigEndian;
            return this.UnpackString(reader, layout, System.Text.Encoding.UTF8, offset);
        }

        /// <summary>
        /// Unpacks a String in binary coded char from the binary database.
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="layout">Field layout</param>
        /// <param name="offset">Offset of the field in the file</param>
        /// <note>binary coded char(BCD) is a subset
        /// it uses values 0x0 to 0x9 only,
        /// valid if we encounters any non-decimal
        /// value in BCD</note>
        private string UnpackBinaryCodedCharString(ByteBufferStreamReader reader, StringFieldLayout layout, int offset)
        {
            // Seek to the absolute field offset so no earlier read position matters.
            reader.BaseStream.Position = offset;

            byte[] buffer = reader.ReadBytes(layout.Size);
            // A short read means the field runs past the end of the buffer.
            if (buffer.Length != layout.Size)
            {
                throw new IOException();
            }

            bool exitLoop = false;
            var result = new System.Text.StringBuilder(layout.Size);
            // Each byte yields two characters, high nibble first; digits 10 to 15 come out as A to
            // F.
            for (int i = 0; i < layout.Size; ++i)
            {
                byte nibbleHolder = buffer[i];
                for (int j = 2; j > 0; j--)
                {
                    const string Hhex = "0123456789ABCDEF";
                    byte currentNibble;

                    //To get the high nibble and low nibble
                    if (j == 2)
                    {
                        currentNibble = (byte)((nibbleHolder >> 4) & 0x0F);  //gets the high nibble        
                    }
                    else
                    {
                        currentNibble = (byte)(nibbleHolder & 0x0F);         //gets the low nibble
                    }

                    // Only big-endian packed decimal logs non-decimal nibbles, and the character
                    // is still appended.
                    if(layout.Encoding == StringEncoding.BcdBigEndian && currentNibble > 9)
                    {
                        Loger.Debug(String.Format(CultureInfo.InvariantCulture, "Invalid BCD character {0} for field {1}", currentNibble, layout.Name));
                    }

                    char value = Hhex[currentNibble];
                    // For LSB-justified fields the first terminator nibble ends the value and is
                    // left out of it.
                    if ((layout.Justification == FieldJustification.LsbJustified) && (value == layout.Terminator))
                    {
                        exitLoop = true;
                        break;
                    }
                    result.Append(value);
                }

                if (exitLoop)
                {
                    break;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Unpacks a String
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="layout">Field layout</param>
        /// <param name="enc">Encoding method</param>
        /// <param name="offset">Offset of the field in the file</param>
        private string UnpackString(ByteBufferStreamReader reader, StringFieldLayout layout, System.Text.Encoding enc, int offset)
        {
            // Seek to the absolute field offset so no earlier read position matters.
            reader.BaseStream.Position = offset;

            byte[] buffer = reader.ReadBytes(layout.Size);
            if (buffer.Length != layout.Size)
            { 
                // For these two named fields a short read is allowed and the shorter buffer is
                // decoded.
                if(!(layout.Name== "STRING_ASTRO_SYS_PATH_SOFT_ID_USER_NAME" || layout.Name == "RadInfoFLASHportFLASHcode_A8132"))
                throw new IOException();
            }

            //identify string in the acceptable encoding.
            string value = enc.GetString(buffer);
            // LSB-justified values are cut at the first terminator; with no terminator, the full
            // decoded width is returned.
            if (layout.Justification == FieldJustification.LsbJustified)
            {
                if (value.IndexOf(layout.Terminator) >= 0)
                {
                    return value.Substring(0, value.IndexOf(layout.Terminator));
                }
                return value;
            }
                // MSB-justified values lose leading terminator characters, which strips the left
                // padding of a null-terminated field.
                return value.TrimStart(layout.Terminator);
        }
    }
}
