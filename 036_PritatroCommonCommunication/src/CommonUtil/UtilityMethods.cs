using System;
using System.Collections.Generic;
using System.Text;

namespace Pritatro.Common.Communication.CommonUtil
{
    public static class UtilityMethods
    {
        public const string TUNING_PATH_ISSUE_VERSION1 = "1000";
        public const string TUNING_PATH_ISSUE_VERSION2 = "1001";

        #region Members

        private static readonly char[] NibbleToHex = "0123456789ABCDEF".ToCharArray();

        #endregion

        #region Methods

        /// <summary>
        /// converts a section of a byte array to a hexadecimal string
        /// </summary>
        /// <param name="buffer">the buffer with the data</param>
        /// <param name="start">the start index of the data, no offset is applied</param>
        /// <param name="length">the number of bytes</param>
        /// <returns>the string representation</returns>
        public static string ToHexString(byte[] buffer, int start, int length, bool trim = true)
        {
            if (buffer == null)
            {
                return String.Empty;
            }

            // Throws when the requested range runs past the end of the buffer, so the loop below
            // never reads out of bounds.
            if (buffer.Length < (start + length))
            {
                throw new ArgumentOutOfRangeException("buffer", "buffer size is less than (start + length)");
            }

            // With trim on, output is capped at the first 200 bytes (400 hex chars); pass trim
            // false to get the whole range.
            if (length > 200 && trim)
            {
                length = 200;
            }

            StringBuilder hexString = new StringBuilder(length * 2);

            for (int i = start; i < start + length; i++)
            {
                // High nibble first, so byte 0xA5 gives "A5"; letters are uppercase.
                hexString.Append(NibbleToHex[buffer[i] >> 4]);
                hexString.Append(NibbleToHex[buffer[i] & 0xF]);
            }

            return hexString.ToString();
        }

        /// <summary>
        /// converts hex string to byte array.
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] HexString2ByteArray(string hex)
        {
            // Expects an even number of hex digits; with an odd length the last Substring call
            // throws.
            int len = hex.Length;
            byte[] buffer = new byte[len / 2];
            for (int i = 0; i < len; i += 2)
            {
                // Two characters per byte, e.g. "1F" becomes 31.
                buffer[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }

            return buffer;
        }

        /// <summary>
        /// Only the first four characters are compared, so "1001xyz" matches; a version shorter
        /// than four characters throws.
        /// </summary>
        public static bool CheckIfParadiseTuningPathFixupVersions(string ver)
        {
            List<string> versionList = new List<string>();
            versionList.Add(TUNING_PATH_ISSUE_VERSION1);
            versionList.Add(TUNING_PATH_ISSUE_VERSION2);
            ver = ver.Substring(0, 4);
            if (versionList.Contains(ver))
            {
                return true;
            }
            return false;
        }
        #endregion
    }

}
