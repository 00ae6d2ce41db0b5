namespace BL.Compile.Core.Encodings
{
    using BL.Compile.Core.Ish.Layouts;
    using System;
    using System.Text;

    /// <summary>
    /// Decodes Binary Coded char to proper character based on the
    /// start nibble and encoding type. Encoding type is ISH BCD or
    /// BCH. BCD uses only 10 values per digit (0 to 9) and BCH uses
    /// all 16 values per digit (0 to F). Start nibble indicates 
    /// whether the first character is at the first nibble or second
    /// nibble of the byte.
    /// </summary>
    public class BinaryCodedCharDecoder : Decoder
    {
        #region properties

        /// <summary>
        /// Gets or sets a value indicating the start nibble.
        /// </summary>
        /// <value>
        /// The start nibble.
        /// </value>
        public Nibble StartNibble { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BinaryCodedCharDecoder"/> is Binary Coded Hex decode.
        /// </summary>
        /// <value>
        /// <c>true</c> if Binary Coded Hex; BCD decode if <c>false</c>.
        /// </value>
        public bool BchDecode { get; }

        #endregion 

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryCodedCharDecoder"/> class with 
        /// Binary Coded Hex (BCH) or Binary Coded Decimal (BCD) decode.
        /// </summary>
        /// <param name="bchDecode">if set to <c>true</c> BCH decode.</param>
        public BinaryCodedCharDecoder(bool bchDecode)
        {
            this.BchDecode = bchDecode;
        }

        /// <summary>
        /// Calculates the number of characters produced by decoding a
        /// sequence of bytes starting at the specified byte array position.
        /// </summary>
        /// <param name="bytes">An array of bytes to decode.</param>
        /// <param name="index">The index of the first element in the sub array to decode.</param>
        /// <param name="count">The number of elements in the subarray to decode. </param>
        /// <returns>
        /// The number of characters produced by decoding the specified sequence of bytes.
        /// </returns>
        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException("bytes");
            }
            // An empty array always fails this check, so count 0 on an empty array still throws.
            if (index < 0 || index > bytes.Length - 1)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (count > bytes.Length - index)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            var charCount = 0;
            byte nibbleValue;
            var byteIndex = index;
            // Nibble.Third is the low half, GetNibble's default; starting there makes the first
            // byte supply one character only, taken from its low nibble.
            if (StartNibble == Nibble.Third)
            {
                // This lone nibble is checked by the same rule as GetChars applies to it.
                nibbleValue = GetNibble(bytes[byteIndex], Nibble.Third);
                Validate(nibbleValue);
                charCount++;
                byteIndex++;
            }

            // The last byte in range. Every remaining byte yields two characters, high nibble
            // first; 2 bytes from the high nibble give 4 characters.
            var idxDiff = index + count - 1;
            for (var i = byteIndex; i <= idxDiff; i++)
            {
                // Nibble.Seventh selects the high half of the byte.
                nibbleValue = GetNibble(bytes[i], Nibble.Seventh);
                Validate(nibbleValue);
                charCount++;
                nibbleValue = GetNibble(bytes[i], Nibble.Third);
                Validate(nibbleValue);
                charCount++;
            }

            return charCount;
        }

        /// <summary>
        /// Decodes a sequence of bytes starting at the specified byte array position into a set of characters.
        /// </summary>
        /// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
        /// <param name="byteIndex">The starting array position for decoding.</param>
        /// <param name="byteCount">The number of bytes to decode.</param>
        /// <param name="chars">The character array to receive the decoded characters.</param>
        /// <param name="charIndex">The index of the character array at which the writing of the decoded characters should start.</param>
        /// <returns>
        /// The actual number of characters written into the chars array.
        /// </returns>
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException("bytes", "chars");
            }
            if (byteIndex < 0 || byteIndex > bytes.Length - 1)
            {
                throw new ArgumentOutOfRangeException("charIndex");
            }
            if (chars == null)
            {
                throw new ArgumentNullException("chars");
            }
            if (charIndex < 0 || charIndex > (chars.Length - 1))
            {
                throw new ArgumentOutOfRangeException("charIndex");
            }

            var charCount = 0;
            byte nibbleValue;
            var byteValue = byteIndex;
            var charValue = charIndex;
            // Must match the StartNibble used by GetCharCount, or chars gets a different number of
            // characters from the one counted.
            if (StartNibble == Nibble.Third)
            {
                nibbleValue = GetNibble(bytes[byteValue], Nibble.Third);
                chars[charValue] = GetBinaryCodedChar(nibbleValue);
                charCount++;
                charValue++;
                byteValue++;
            }

            // No check against chars.Length is made here; the caller sizes chars from
            // GetCharCount.
            for (var i = byteIndex + byteCount - 1; byteValue <= i; byteValue++)
            {
                nibbleValue = GetNibble(bytes[byteValue], Nibble.Seventh);
                chars[charValue] = GetBinaryCodedChar(nibbleValue);
                charCount++;
                charValue++;
                nibbleValue = GetNibble(bytes[byteValue], Nibble.Third);
                chars[charValue] = GetBinaryCodedChar(nibbleValue);
                charCount++;
                charValue++;
            }

            return charCount;
        }

        /// <summary>
        /// Gets the binary coded character.
        /// </summary>
        /// <param name="byteValue">The byte value.</param>
        /// <returns>The character for the nibble value.</returns>
        /// <exception cref="System.Text.EncoderFallbackException"></exception>
        private char GetBinaryCodedChar(byte byteValue)
        {
            Validate(byteValue);
            // A nibble holds 0-15, so indexing the 16-character table never goes out of range; BCD
            // mode limits it to the digits.
            return "0123456789ABCDEF"[byteValue];
        }

        /// <summary>
        /// Gets the nibble.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="nibble">The nibble.</param>
        /// <returns>The nibble value.</returns>
        private byte GetNibble(byte value, Nibble nibble)
        {
            if (nibble == Nibble.Seventh)
            {
                // The high nibble: 0x5A gives 5.
                return (byte)((value >> 4) & 0x0F);
            }
            // Every value other than Seventh selects the low nibble: 0x5A gives 0x0A.
            return (byte)(value & 0x0F);
        }

        /// <summary>
        /// Validates the specified byte value.
        /// </summary>
        /// <param name="byteValue">The byte value.</param>
        /// <exception cref="System.Text.EncoderFallbackException"></exception>
        private void Validate(byte byteValue)
        {
            if (BchDecode)
            {
                // A nibble value never goes above 0x0F, so BCH mode accepts every nibble.
                if (byteValue > 0x0F)
                {
                    throw new EncoderFallbackException();
                }
            }
            else
            {
                // BCD allows only 0-9; any nibble from 0xA to 0xF throws.
                if (byteValue > 9)
                {
                    throw new EncoderFallbackException();
                }
            }
        }
    }
}
