/*
 * Builds a new 32-byte array from the first 32 bytes of radioKey by XORing in bits from a shift
 * register, leaving the input array unchanged.
 */
using System.Security;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// RadioSecurity
    /// </summary>
    internal class RadioSecurity
    {
        private RadioSecurity()
        {
        }

        /// <summary>
        /// EncryptRadioKey
        /// </summary>
        /// <param name="radioKey"></param>
        /// <returns></returns>
        public static byte[] EncryptRadioKey(byte[] radioKey)
        {
            int byteIndex, ndx, rShift;
            int radioKeyLen = 32;
            var key = new byte[radioKeyLen];
            byte temp = 0;

            var lfsr = 0x86BA9F59;

            // Loop to encrypt the radio key
            for (byteIndex = 0; byteIndex < radioKeyLen; byteIndex++)
            {
                temp = radioKey[byteIndex];

                // Loop to encrypt the data
                for (ndx = 7; ndx > 0; ndx--)
                {
                    // Each step combines bit 9 of the register with bit ndx of the byte at the
                    // mirrored position. Only bits 7 down to 1 of each output byte can change, and
                    // bit 0 never does. A radioKey shorter than 32 bytes throws.
                    rShift = (int)(lfsr >> 9 & 1 ) ^ (radioKey[radioKeyLen - byteIndex - 1] >> ndx & 1);

                    // Shift left+output and add
                    lfsr = (lfsr << 1) + (uint)(rShift);

                    temp ^= (byte)(rShift << ndx);
                }

                key[byteIndex] = temp;
            }
            return key;
        }
    }
}
