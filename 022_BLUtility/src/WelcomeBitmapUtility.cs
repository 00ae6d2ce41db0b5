/*
 * Encodes a byte array as a Base64 string with Convert.ToBase64String.
 */
using System;

namespace BL.Utility
{
    public static  class WelcomeBitmapUtility
    {
        public static string ConvertByteToString(byte[] value)
        {
            return Convert.ToBase64String(value);
        }
    }
}
