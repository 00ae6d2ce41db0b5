/*
 * Hashes a password string with SHA-256 over its UTF-8 bytes, returning either the raw 32-byte
 * digest or its Base64 form.
 */
using System.Security.Cryptography;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public static class PasswordHashGenerator
    {
        public static byte[] PreparePasswordHashBytes(string passwordValue)
        {
            SHA256 shaGenerator = SHA256.Create();
            //Hash the passwordValue string into a byte array and return 
            byte[] passwordData = Encoding.UTF8.GetBytes(passwordValue);
            return shaGenerator.ComputeHash(passwordData);
        }
        public static string PreparePasswordHash(string passwordValue)
        {
            // The 32-byte digest always encodes to 44 Base64 characters, ending in one "=".
            return System.Convert.ToBase64String(PreparePasswordHashBytes(passwordValue));
        }
    }
}
