/*
 * Looks up pre-shared keys in a list of authentication materials by key ID, and can derive a
 * per-device key from the key it finds.
 */
using Pritatro.Common.Communication.CommonUtil;
using CommonCommunicationError;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Pritatro.Common.Communication.TLS
{
    internal static class PreSharedKeysUtilities
    {
        const int KeyLen = 16;

        public static byte[] GetDerivedKey(string keyId, string deviceId, ref List<AuthenticationMaterials> authMats)
        {
            var derivedKey = CreateDerivedKey(FindPskByKeyId(keyId, ref authMats), deviceId, KeyLen);
            return derivedKey;
        }

        public static byte[] FindPskByKeyId(string keyId, ref List<AuthenticationMaterials> authMats)
        {
            // Key IDs are compared as UTF-8 bytes against PSK_ID; only TYPE_0 entries are
            // considered, and the first match wins when IDs repeat.
            var keyAlias = Encoding.UTF8.GetBytes(keyId);

            AuthenticationMaterials mkzPskInfo = authMats?.FirstOrDefault(mat => mat.CERTTYPE == AuthenticationType.TYPE_0
                && mat.PSK_ID.Length == keyAlias.Length && mat.PSK_ID.SequenceEqual(keyAlias));

            if (mkzPskInfo != null)
            {
                // A copy is returned, so changes made by the caller cannot alter the stored key.
                var psk = new byte[mkzPskInfo.PSK_VALUE.Length];
                mkzPskInfo.PSK_VALUE.CopyTo(psk, 0);
                return psk;
            }
            else
            {
                // Reached both when no entry matches and when the list itself is null.
                TraceLogger.Instance.WriteError("Security: PSK for given alias is missing");
                throw new CommonCommunicationException(CommonCommunicationErrorCode.PSK_MISSING);
            }
        }



        /// <summary>
        /// HMAC-SHA256 keyed with the PSK over the ASCII device ID yields 32 bytes, of which
        /// Array.Resize keeps the first keyLen (16 here).
        /// </summary>
        private static byte[] CreateDerivedKey(byte[] key, string deviceId, int keyLen)
        {
            using (var sha256 = new HMACSHA256(key))
            {
                var hash = sha256.ComputeHash(Encoding.ASCII.GetBytes(deviceId));
                Array.Resize(ref hash, keyLen);
                return hash;
            }
        }
    }
}
