using System;
using System.Globalization;
using System.Text;

namespace Pritatro.Common.CommonLib
{
    /// <summary>
    /// Shows a flash code (the radio's feature code, kept as bytes) as text: one uppercase hex
    /// digit per half byte, high half first. Trailing zero digits are not shown, since the
    /// decoder fills the rest of its buffer with zeros: {0x50, 0x20, 0x00} gives "502".
    /// </summary>
    public class FlashcodeFormatter
    {
        public string FormatFlashcodeString(byte[] flashcode, int length)
        {
            var sb = new StringBuilder(length * 2);
            for (int i = 0; i < length && i < flashcode.Length; i++)
            {
                sb.Append(flashcode[i].ToString("X2", CultureInfo.InvariantCulture));
            }

            string text = sb.ToString().TrimEnd('0');
            return text.Length == 0 ? "0" : text;
        }
    }

    /// <summary>
    /// Reads the text FlashcodeFormatter writes back into bytes. A standard flash code has at
    /// most 15 digits; an expanded one may fill the whole buffer (two digits a byte). Bytes the
    /// text does not reach are zero.
    /// </summary>
    public class FlashcodeDecoder
    {
        public const int StandardFlashcodeMaxDigits = 15;

        public void Decode(string flashcode, ref byte[] dest)
        {
            if (flashcode.Length > StandardFlashcodeMaxDigits)
            {
                throw new FormatException("A standard flash code has at most 15 digits.");
            }

            DecodeDigits(flashcode, dest);
        }

        public void DecodeExpandedFlashcode(string flashcode, ref byte[] dest)
        {
            if (flashcode.Length > dest.Length * 2)
            {
                throw new FormatException("The flash code is longer than its buffer.");
            }

            DecodeDigits(flashcode, dest);
        }

        private static void DecodeDigits(string flashcode, byte[] dest)
        {
            Array.Clear(dest, 0, dest.Length);
            for (int i = 0; i < flashcode.Length; i++)
            {
                int digit = Convert.ToInt32(flashcode[i].ToString(), 16);
                // Even positions are the high half of a byte, odd ones the low half.
                dest[i / 2] |= (byte)(i % 2 == 0 ? digit << 4 : digit);
            }
        }
    }
}
