using System;
using System.IO;
using System.Security.Cryptography;

namespace CommonBase.Utility
{
    /// <summary>
    /// The AES encryption class to use for encrypting and decrypting the text using the AES encryption algorithm.
    /// </summary>
    public static class AESCryption
    {
        /// <summary>
        /// Encrypt the given string using AES.  The string can be decrypted using 
        /// AESDecrypt().  The keyPassword and keySalt parameters must match.
        /// </summary>
        /// <param name="plainText">The text to encrypt</param>
        /// <param name="keyPassword">A password used to generate a key for encryption</param>
        /// <param name="keySalt">The salt used to generate the key</param>
        public static string AESEncrypt(string plainText, string keyPassword, byte[] keySalt)
        {
            string cipherText = null;
            // The key and IV both come from the same password and salt. The same inputs therefore
            // always give the same cipher text for the same plain text.
            using (Rfc2898DeriveBytes keyObj = new Rfc2898DeriveBytes(keyPassword, keySalt))
            {
                using (RijndaelManaged rijndael = new RijndaelManaged())
                {
                    //Set key and IV
                    rijndael.Key = keyObj.GetBytes(rijndael.KeySize / 8);
                    rijndael.IV = keyObj.GetBytes(rijndael.BlockSize / 8);

                    // Create an encryptor to perform the stream transform.
                    ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

                    // Create the streams used for encryption. 
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                        {
                            using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                            {
                                //Write all data to the stream.
                                streamWriter.Write(plainText);
                            }
                        }
                        // Read only after the CryptoStream is disposed, because disposing flushes
                        // the final padded block into memoryStream.
                        cipherText = Convert.ToBase64String(memoryStream.ToArray());
                    }
                }
            }
            return cipherText;
        }

        /// <summary>
        /// Decrypt the given string.  Assumes the string was encrypted using 
        /// AESEncrypt(), using an identical keyPassword and keySalt.
        /// </summary>
        /// <param name="encryptedText">The text to decrypt.</param>
        /// <param name="keyPassword">A password used to generate a key for decryption.</param>
        /// <param name="keySalt">The salt used to generate the key.</param>
        public static string AESDecrypt(string encryptedText, string keyPassword, byte[] keySalt)
        {
            string plaintext;

            using (Rfc2898DeriveBytes keyObj = new Rfc2898DeriveBytes(keyPassword, keySalt))
            {
                using (RijndaelManaged rijndael = new RijndaelManaged())
                {
                    // Set key and IV
                    rijndael.Key = keyObj.GetBytes(rijndael.KeySize / 8);
                    rijndael.IV = keyObj.GetBytes(rijndael.BlockSize / 8);

                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);

                    // Create the streams used for decryption.                
                    using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(encryptedText)))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader streamReader = new StreamReader(cryptoStream))
                            {
                                // Read the decrypted bytes from the decrypting stream and place them in a string.
                                plaintext = streamReader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return plaintext;
        }
    }
}
