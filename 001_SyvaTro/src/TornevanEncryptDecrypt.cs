/*
 * Byte-array form of the cipher. The output is a TornevanEncryptionHeader followed by
 * AES-encrypted salt and plaintext. Decrypt reads the header to rebuild the key, decrypts the
 * remainder, skips the salt, and returns the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using TornevanUtility;

namespace SyvaTro
{
    public class TornevanEncryptDecrypt : TornevanCryptoBase, ITornevanEncryptDecrypt
    {
        public byte[] Encrypt(byte[] plainData)
        {
            if (plainData == null)
            {
                throw new ArgumentNullException("Input data is a null reference.");
            }

            byte[] encryptedData = null;
            MemoryStream encStream = new MemoryStream();
            TornevanEncryptionHeader encHeader = new TornevanEncryptionHeader();
            encStream.Write(encHeader.Data, 0, encHeader.Data.Length);

            ICryptoTransform encryptor = (encHeader.Key as SymmetricAlgorithm).CreateEncryptor();
            CryptoStream crStream = new CryptoStream(encStream, encryptor, CryptoStreamMode.Write);
            // The salt is 7 to 128 random bytes with its length stamped at the front, so identical
            // plaintexts do not produce identical ciphertext.
            byte[] salt = TornevanRNGenerator.GenerateSalt(TornevanCryptoDefs.TORNEVAN_MIN_SALT_LEN + 3, TornevanCryptoDefs.TORNEVAN_MAX_SALT_LEN);
            crStream.Write(salt, 0, salt.Length);
            crStream.Write(plainData, 0, plainData.Length);
            // FlushFinalBlock must run before ToArray; otherwise the last PKCS7-padded block is
            // not yet in encStream.
            crStream.FlushFinalBlock();
            encryptedData = encStream.ToArray();
            encStream.Close(); crStream.Close();
            return encryptedData;
        }

        public byte[] Decrypt(byte[] encryptedData)
        {
            if (encryptedData == null)
            {
                throw new ArgumentNullException("Input data is a null reference.");
            }

            int count = 0;
            // The ciphertext is always longer than the plaintext because it carries the header,
            // salt and padding. A buffer of its length is therefore enough for the single Read
            // below.
            byte[] buffer = new byte[encryptedData.Length];
            try
            {
                using(MemoryStream encStream = new MemoryStream(encryptedData)) {
                    // ExtractHeader leaves encStream just past the header, so the CryptoStream
                    // starts at the AES data.
                    TornevanEncryptionHeader encHeader = new TornevanEncryptionHeader(ExtractHeader(encStream));
                    ICryptoTransform decryptor = (encHeader.Key as SymmetricAlgorithm).CreateDecryptor();
                    using (CryptoStream crStream = new CryptoStream(encStream, decryptor, CryptoStreamMode.Read)) 
                    using (MemoryStream decStream = new MemoryStream())
                    {
                        crStream.CopyTo(decStream);
                        decStream.Seek(0, SeekOrigin.Begin);
                        // Moves past the salt; the bytes it returns are not needed.
                        ExtractSalt(decStream);
                        count = decStream.Read(buffer, 0, buffer.Length);
                    }
                }
                // Trims the buffer to the count actually read. For example, a 5-byte plaintext
                // yields count 5.
                byte[] decryptedData = new byte[count];
                Array.Copy(buffer, 0, decryptedData, 0, decryptedData.Length);
                return decryptedData;
            }
            catch (Exception exp)
            {
                throw new Exception("TornevanEncryptDecrypt.Decrypt - Exception: " + exp.Message);
            }
        }
    }
}
