/*
 * Text encoding for binary-coded characters that delegates to one encoder and decoder pair it
 * keeps. StartNibble lives on the encoding and is copied into the encoder or decoder at the start
 * of each call, so a change between calls takes effect. GetEncoder and GetDecoder instead return
 * new instances that keep the value as it was when they were created. BchEncoding, fixed at
 * construction, selects the names reported.
 */
using System;
using System.Text;
using BL.Compile.Core.Encodings;
using BL.Compile.Core.Ish.Layouts;

namespace BL.Compile.Core.Encodings
{
    public class BinaryCodedCharEncoding : Encoding
    {
        private readonly BinaryCodedCharEncoder encoder;

        private readonly BinaryCodedCharDecoder decoder;

        /// <summary>
        /// Starts as Nibble.Unknown, which the encoder treats like a high start.
        /// </summary>
        public Nibble StartNibble { get; set; } = Nibble.Unknown;

        public BinaryCodedCharEncoding(bool bchEncoding)
        {
            this.encoder = new BinaryCodedCharEncoder(bchEncoding);
            this.decoder = new BinaryCodedCharDecoder(bchEncoding);
            this.BchEncoding = bchEncoding;
            // These copies hold only the initial Unknown; each conversion call copies the current
            // value again.
            this.encoder.StartNibble = this.StartNibble;
            this.decoder.StartNibble = this.StartNibble;
        }

        /// <summary>
        /// Construction from a code page is not supported and always throws.
        /// </summary>
        public BinaryCodedCharEncoding(int codePage) : base(codePage)
        {
            throw new NotSupportedException();
        }

        public bool BchEncoding { get; }

        public override int GetByteCount(char[] chars, int index, int count)
        {
            this.encoder.StartNibble = this.StartNibble;
            return this.encoder.GetByteCount(chars, index, count, true);
        }

        public override int GetBytes(
          char[] chars,
          int charIndex,
          int charCount,
          byte[] bytes,
          int byteIndex)
        {
            this.encoder.StartNibble = this.StartNibble;
            return this.encoder.GetBytes(chars, charIndex, charCount, bytes, byteIndex, true);
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            this.decoder.StartNibble = this.StartNibble;
            return this.decoder.GetCharCount(bytes, index, count);
        }

        public override int GetChars(
          byte[] bytes,
          int byteIndex,
          int byteCount,
          char[] chars,
          int charIndex)
        {
            this.decoder.StartNibble = this.StartNibble;
            return this.decoder.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
        }

        public override int GetMaxByteCount(int charCount)
        {
            if (charCount < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(charCount));
            }

            // Two characters per byte, plus one for a start in the low nibble: 7 characters need at most 4 bytes.
            return charCount / 2 + 1;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            if (byteCount < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(byteCount));
            }

            // Each byte yields at most two characters, so 3 bytes give at most 6.
            return byteCount * 2;
        }

        /// <summary>
        /// "BCD" without the Bch flag and "BCH" with it; BodyName gives the lowercase form, which
        /// HeaderName and WebName reuse.
        /// </summary>
        public override string EncodingName
        {
            get
            {
                if (!this.BchEncoding)
                {
                    return "BCD";
                }

                return "BCH";
            }
        }

        public override string BodyName
        {
            get
            {
                if (!this.BchEncoding)
                {
                    return "bcd";
                }

                return "bch";
            }
        }

        public override string HeaderName
        {
            get
            {
                return this.BodyName;
            }
        }

        public override string WebName
        {
            get
            {
                return this.BodyName;
            }
        }

        /// <summary>
        /// Returns a new encoder rather than the one kept here, holding StartNibble as it is now;
        /// later changes to the encoding's StartNibble do not reach it.
        /// </summary>
        public override Encoder GetEncoder()
        {
            return new BinaryCodedCharEncoder(this.BchEncoding)
            {
                StartNibble = this.StartNibble
            };
        }

        /// <summary>
        /// Like GetEncoder, the new decoder keeps the StartNibble of this moment.
        /// </summary>
        public override Decoder GetDecoder()
        {
            return new BinaryCodedCharDecoder(this.BchEncoding)
            {
                StartNibble = this.StartNibble
            };
        }
    }
}
