/*
 * Encrypts and decrypts strings with AES, deriving both the key and the IV from a password and
 * salt through PBKDF2, so only the same password and salt reverse a result. AESEncrypt outputs
 * Base64 text, which is what AESDecrypt expects as input. Both methods must derive the key and the
 * IV in the same order for the pair to match.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public static class Encryption
    {
        /// <summary>
        /// AES Encrypt the text
        /// </summary>
        /// <param name="plainText"></param>
        /// <param name="keyPassword"></param>
        /// <param name="keySalt"></param>
        /// <returns></returns>
        public static string AESEncrypt(string plainText, string keyPassword, byte[] keySalt)
        {
            string encryptedText = null;
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(keyPassword, keySalt))
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                // With RijndaelManaged defaults the key is 256 bits, so the first 32 derived bytes
                // are taken. The next GetBytes call continues the same derived stream, which gives
                // a different 16-byte IV.
                rijndael.Key = key.GetBytes(rijndael.KeySize / 8);
                rijndael.IV = key.GetBytes(rijndael.BlockSize / 8);
                ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
                using (MemoryStream encryptionStream = new MemoryStream())
                {
                    // The writer encodes as UTF-8, and the default padding fills to whole 16-byte
                    // blocks: five ASCII characters become five bytes, one padded 16-byte block
                    // and 24 Base64 characters.
                    using (CryptoStream encrypt = new CryptoStream(encryptionStream, encryptor, CryptoStreamMode.Write))
                    using (StreamWriter writer = new StreamWriter(encrypt))
                    {
                        writer.Write(plainText);
                    }
                    // The stream is read only after the writer and CryptoStream are disposed,
                    // because disposal writes the final padded block; reading it inside the inner
                    // using would lose that block.
                    encryptedText = Convert.ToBase64String(encryptionStream.ToArray());
                }
            }
            return encryptedText;
        }
        /// <summary>
        /// AES decrypt the text
        /// </summary>
        /// <param name="encryptedText"></param>
        /// <param name="keyPassword"></param>
        /// <param name="keySalt"></param>
        /// <returns></returns>
        public static string AESDecrypt(string encryptedText, string keyPassword, byte[] keySalt)
        {
            string plainText;
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(keyPassword, keySalt))
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.Key = key.GetBytes(rijndael.KeySize / 8);
                rijndael.IV = key.GetBytes(rijndael.BlockSize / 8);
                ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                using (MemoryStream encryptedStream = new MemoryStream(Convert.FromBase64String(encryptedText)))
                using (CryptoStream decrypt = new CryptoStream(encryptedStream, decryptor, CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(decrypt))
                {
                    // A wrong password or salt usually fails the padding check here and throws
                    // CryptographicException. Text that is not Base64 throws FormatException
                    // earlier, when the stream's input is decoded.
                    plainText = reader.ReadToEnd();
                }
            }
            return plainText;
        }
    }
}
