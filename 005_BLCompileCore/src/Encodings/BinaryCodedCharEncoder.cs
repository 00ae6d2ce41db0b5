/*
 * Encodes hexadecimal digit characters into packed nibbles, two characters per byte. When
 * StartNibble is Low, the first character fills a byte of its own holding only its value; any
 * other StartNibble value starts pairing at once. GetByteCount checks every character before
 * counting, while GetBytes converts as it goes. BchEncode is only stored from the constructor.
 */
using System;
using System.Text;
using BL.Compile.Core.Encodings;
using BL.Compile.Core.Ish.Layouts;

namespace BL.Compile.Core.Encodings
{
    public class BinaryCodedCharEncoder : Encoder
    {
        public BinaryCodedCharEncoder(bool bchEncode)
        {
            this.BchEncode = bchEncode;
        }

        public Nibble StartNibble
        {
            get;
            set;
        }

        public bool BchEncode
        {
            get;
        }

        /// <summary>
        /// Returns one byte per started pair of characters, so 5 characters give 3 bytes.
        /// With a low StartNibble the first character takes a byte of its own. Every character is validated, so an invalid one throws
        /// here before any byte is written.
        /// </summary>
        public override int GetByteCount(
          char[] chars,
          int index,
          int count,
          bool flush)
        {
            if (chars == null)
            {
                throw new ArgumentNullException(nameof(chars));
            }

            // index may be at most chars.Length, so an empty array with count zero gives zero
            // bytes.
            if (index < 0 || index > chars.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            if (count > chars.Length - index)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }

            // The loop adds a byte at each character that falls in a high nibble, and a low start
            // adds its lone first byte up front. For 4 characters with a low start: 1, then the
            // characters fall low, high, low, high, giving 3.
            int byteCount = this.StartNibble == Nibble.Low && count > 0 ? 1 : 0;
            bool isHighNibble = this.StartNibble != Nibble.Low;
            for (int charPosition = index; charPosition < index + count; ++charPosition)
            {
                this.Validate(chars[charPosition]);
                if (isHighNibble)
                {
                    ++byteCount;
                }

                isHighNibble = !isHighNibble;
            }

            return byteCount;
        }

        public override int GetBytes(
          char[] chars,
          int charIndex,
          int charCount,
          byte[] bytes,
          int byteIndex,
          bool flush)
        {
            if (chars == null)
            {
                throw new ArgumentNullException(nameof(chars));
            }

            if (charIndex < 0 || charIndex > chars.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(charIndex));
            }

            if (charCount > chars.Length - charIndex)
            {
                throw new ArgumentOutOfRangeException(nameof(charIndex));
            }

            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(chars));
            }

            // Nothing to encode, so an empty array gives zero bytes.
            if (charCount == 0)
            {
                return 0;
            }

            // Only byteIndex is range-checked, and only once there is something to encode; a write
            // past the end of bytes raises IndexOutOfRangeException from the array.
            if (byteIndex < 0 || byteIndex > bytes.Length - 1)
            {
                throw new ArgumentOutOfRangeException(nameof(charIndex));
            }

            int byteCount = 0;
            byte nibble;
            byte currentByte = 0;
            int bytePosition = byteIndex;
            int charPosition = charIndex;
            // A low start writes the first character's value, 0 to 15, alone in its byte with a
            // zero high nibble.
            if (this.StartNibble == Nibble.Low)
            {
                nibble = this.GetBinaryCodedValue(chars[charPosition]);
                bytes[bytePosition] = nibble;
                ++byteCount;
                ++charPosition;
                ++bytePosition;
            }

            int lastCharIndex = charIndex + charCount - 1;
            // Then come pairs: a high-nibble character writes its value shifted left by 4 and
            // counts the byte, and the next character ORs into the same byte and moves on. For
            // "1a2": 0x10, then 0x1A, then 0x20, returning 2; an odd last character leaves its low
            // nibble zero.
            bool isHighNibble = true;
            while (charPosition <= lastCharIndex)
            {
                nibble = this.GetBinaryCodedValue(chars[charPosition]);
                if (isHighNibble)
                {
                    currentByte = (byte)((uint)nibble << 4);
                    bytes[bytePosition] = currentByte;
                    ++byteCount;
                }
                else
                {
                    currentByte |= nibble;
                    bytes[bytePosition] = currentByte;
                    ++bytePosition;
                }
                ++charPosition;
                isHighNibble = !isHighNibble;
            }

            return byteCount;
        }

        /// <summary>
        /// Maps '0'-'9' to 0-9 and 'a'-'f' or 'A'-'F' to 10-15; anything else throws
        /// EncoderFallbackException, which in GetBytes comes after the earlier bytes are already
        /// stored.
        /// </summary>
        private byte GetBinaryCodedValue(char charValue)
        {
            byte binaryCodedValue;
            if (charValue >= 48 && charValue <= 57)
            {
                binaryCodedValue = (byte)(charValue - 48);
            }
            else if (charValue >= 97 && charValue <= 102)
            {
                binaryCodedValue = (byte)(charValue - 97 + 10);
            }
            else
            {
                if (charValue < 65 || charValue > 70)
                {
                    throw new EncoderFallbackException();
                }

                binaryCodedValue = (byte)(charValue - 65 + 10);
            }

            return binaryCodedValue;
        }

        /// <summary>
        /// Accepts the same characters as GetBinaryCodedValue, so GetByteCount rejects exactly what
        /// GetBytes would.
        /// </summary>
        private void Validate(char charValue)
        {
            if ((charValue >= '0' && charValue <= '9') || (charValue >= 'a' && charValue <= 'f') ||
                (charValue >= 'A' && charValue <= 'F'))
            {
                return;
            }

            throw new EncoderFallbackException();
        }
    }
}
