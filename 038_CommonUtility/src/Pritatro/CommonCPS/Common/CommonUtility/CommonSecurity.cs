using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// Password checks shared by the families.
    /// </summary>
    public static class CommonSecurity
    {
        /// <summary>
        /// Whether the password is a hidden (service) password for the radio of that serial
        /// number, which passes the radio password check. No such password is known here, so none
        /// is accepted: the radio password check stays in force.
        /// </summary>
        public static bool isHiddenPwd(string password, string serialNumber)
        {
            return false;
        }

        /// <summary>
        /// The hash of a password with a salt (none when null) by the given algorithm, as text that
        /// carries the algorithm and the salt: "algorithm:salt:hash", both in Base64. Algorithm 1 is
        /// SHA-256 over the salt followed by the password's UTF-8 bytes; no other is known.
        /// </summary>
        public static string ComputeHash(string password, byte[] salt, uint algorithmId)
        {
            salt = salt ?? new byte[0];
            return algorithmId + ":" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Hash(password, salt, algorithmId));
        }

        /// <summary>
        /// Whether the password gives the hash that ComputeHash wrote, with that hash's algorithm
        /// and salt; a hash in any other form never matches.
        /// </summary>
        public static bool VerifyPasswordHash(string password, string passwordHash)
        {
            string[] parts = (passwordHash ?? string.Empty).Split(':');
            if (parts.Length != 3 || !uint.TryParse(parts[0], out uint algorithmId) || algorithmId != 1u)
            {
                return false;
            }
            byte[] expected = Convert.FromBase64String(parts[2]);
            return Hash(password, Convert.FromBase64String(parts[1]), algorithmId).SequenceEqual(expected);
        }

        private static byte[] Hash(string password, byte[] salt, uint algorithmId)
        {
            if (algorithmId != 1u)
            {
                throw new NotSupportedException("Unknown password hash algorithm " + algorithmId);
            }
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(salt.Concat(Encoding.UTF8.GetBytes(password ?? string.Empty)).ToArray());
            }
        }
    }
}
