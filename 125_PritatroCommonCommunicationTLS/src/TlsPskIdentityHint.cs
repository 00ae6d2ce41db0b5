/*
 * Parses a PSK identity of the form 'deviceId;keyId' into its parts and throws UNDEFINED_ERR when
 * the format, the device ID or the key ID is out of range. Parsing happens in the constructor, so
 * an invalid hint never yields an instance.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using CommonCommunicationError;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// TlsPskIdentityHint class.
    /// </summary>
    internal class TlsPskIdentityHint
    {

        public TlsPskIdentityHint(byte[] pskIdentityHint)
        {
            IdentityHint = pskIdentityHint;
            GetDeviceAndKeyIdFromHint(Encoding.UTF8.GetString(pskIdentityHint));

        }

        public string DeviceId { get; private set; }

        public string KeyId { get; private set; }

        public byte[] IdentityHint { get; private set; }

        private void GetDeviceAndKeyIdFromHint(string pskIdentityHint)
        {
            // Accepts one to eight leading digits, a semicolon, then at least one character of key
            // ID up to a line break. Example: '00042;ABC' gives device '00042' and key 'ABC'.
            Regex getMatches = new Regex(@"^(?<deviceId>^[0-9]{1,8});(?<keyId>.+)", RegexOptions.CultureInvariant);
            Match match = getMatches.Match(pskIdentityHint);

            if (match.Success)
            {
                // Leading zeros are stripped, so the example's device ID becomes '42'.
                this.DeviceId = match.Groups["deviceId"].Value.TrimStart(new char[] { '0' });
                if (this.DeviceId.Equals(string.Empty)) // if device id is 00000, zero is removed because of TrimStart.
                {
                    TraceLogger.Instance.WriteError("Security: device id is out of range {0}", 0);
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
                }
                this.KeyId = match.Groups["keyId"].Value;

                // With at most eight digits the value stays within Int32, so this conversion
                // cannot overflow.
                var devId = Convert.ToInt32(DeviceId);

                // Device Id limited to 24 bits
                if (devId < 1 || devId > 0xFFFCDF)
                {
                    TraceLogger.Instance.WriteError("Security: device id is out of range {0}", devId);
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
                }

                // The limit counts UTF-16 characters of the decoded text, not bytes.
                if (KeyId.Length > 16)
                {
                    TraceLogger.Instance.WriteError("Security: key id length is too long {0}", KeyId.Length);
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
                }
            }
            else
            {
                TraceLogger.Instance.WriteError("Security: hint format is invalid {0}", pskIdentityHint);
                throw new CommonCommunicationException(CommonCommunicationErrorCode.UNDEFINED_ERR);
            }
        }



    }
}
