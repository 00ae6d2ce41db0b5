using System.Globalization;
using System.Net;
using Pritatro.Common.LegacyCustomException;

namespace SharedUtility
{
    /// <summary>
    /// IP address helpers of the shared constraints.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Upper-case hex text of the bytes, two digits each ({0x0A, 0x1B} gives "0A1B"); empty
        /// for null.
        /// </summary>
        public static string ConvertByteArrayToHexString(byte[] data)
        {
            var text = new System.Text.StringBuilder();
            foreach (byte b in data ?? new byte[0])
            {
                text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }

            return text.ToString();
        }

        /// <summary>
        /// True when ip is a dotted IPv4 address (SharedUtilityConstant.REG_IP) whose first part is
        /// not 0; else error says why: first part no number, first part 0, or not a proper format.
        /// </summary>
        public static bool ValidateIPFormat(string ip, out CommonErrorCode error)
        {
            error = CommonErrorCode.NONE;
            string text = (ip ?? string.Empty).Trim();
            string first = text.Split('.')[0];
            if (!int.TryParse(first, out int firstValue))
            {
                error = CommonErrorCode.ERR_IPFormatFirstPartIsNotNumber;
            }
            else if (!SharedUtilityConstant.IPRegex.IsMatch(text))
            {
                error = CommonErrorCode.ERR_IPFormatNotRight;
            }
            else if (firstValue == 0)
            {
                error = CommonErrorCode.ERR_IPFormatStartWithZero;
            }

            return error == CommonErrorCode.NONE;
        }

        /// <summary>
        /// True when ip is four dot-separated numbers 0..255 whose first is not 0 (so 0.0.0.0
        /// fails) and, unless broadcastAllowed is true, whose last is not 255 (a broadcast
        /// address). With autoCorrect a valid ip is rewritten in plain form ("010.1.1.1 " gives
        /// "10.1.1.1").
        /// </summary>
        public static bool IsIPValid(bool? broadcastAllowed, ref string ip, bool autoCorrect = true)
        {
            string[] parts = (ip ?? string.Empty).Trim().Split('.');
            if (parts.Length != 4)
            {
                return false;
            }

            var octets = new byte[4];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out octets[i]))
                {
                    return false;
                }
            }

            if (octets[0] == 0 || (broadcastAllowed != true && octets[3] == 255))
            {
                return false;
            }

            if (autoCorrect)
            {
                ip = string.Join(".", octets);
            }

            return true;
        }

        /// <summary>
        /// The address that ip (trimmed) names, or null when it names none.
        /// </summary>
        public static IPAddress Convert2IPAddress(string ip)
        {
            IPAddress address;
            return ip != null && IPAddress.TryParse(ip.Trim(), out address) ? address : null;
        }
    }
}
