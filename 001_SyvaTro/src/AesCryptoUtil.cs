/*
 * Encrypts an XmlDocument into a file and decrypts such a file back into an XmlDocument, using AES
 * with a 256-bit key in CBC mode with PKCS7 padding. Both directions derive the key and IV the
 * same way, from the password field, the 64-byte salt built by GetSalt and 1000 iterations of
 * Rfc2898DeriveBytes. A file can therefore be read back only while these fields and the salt
 * inputs are unchanged. The static constructor calls AssemblyValidator.IsCallerAuthorized before
 * the class is first used.
 */
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using TornevanUtility;

namespace SyvaTro
{
    public class AesCryptoUtil
    {
        /// <summary>
        /// Block size in bits; divided by 8 it gives the 16-byte IV length requested from the key
        /// derivation.
        /// </summary>
        private int AES_BLOCK_SIZE = 128;
        /// <summary>
        /// Key size in bits; divided by 8 it gives 32 key bytes.
        /// </summary>
        private int AES_KEY_LENGTH = 256;
        private int iterations = 1000;
        private string paswd = "<PASSWORD_PLACEHOLDER>";
        private string entropy = "<ENTROPY_PLACEHOLDER>";

        /// <summary>
        /// Runs once, before the first instance is created, so the validator call happens ahead of
        /// any encrypt or decrypt call.
        /// </summary>
        static AesCryptoUtil()
        {
            AssemblyValidator.IsCallerAuthorized();
        }

        public void EncryptXMLDoc(XmlDocument doc, string outputFileName)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                doc.Save(memoryStream);
                // Save leaves the position at the end of the stream, so it is rewound before the
                // bytes are copied out.
                memoryStream.Seek(0, SeekOrigin.Begin);
                byte[] plainTextBytes = new byte[memoryStream.Length];
                memoryStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                using (SymmetricAlgorithm AES = Aes.Create())
                {
                    AES.Mode = CipherMode.CBC;
                    AES.Padding = PaddingMode.PKCS7;
                    AES.BlockSize = AES_BLOCK_SIZE;
                    AES.KeySize = AES_KEY_LENGTH;

                    // GetSalt - to generate a consistent salt.
                    byte[] salt = this.GetSalt();

                    // Pass password, salt and iterations to Rfc2898DeriveBytes.
                    using (Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(paswd, salt, iterations))
                    {
                        // Key takes the first 32 derived bytes and IV the next 16, so
                        // DecryptXMLFile must ask for them in the same order to get the same pair.
                        AES.Key = rfc2898DeriveBytes.GetBytes(AES.KeySize / 8);
                        AES.IV = rfc2898DeriveBytes.GetBytes(AES.BlockSize / 8);

                        // FileMode.Create overwrites any existing file of that name.
                        using (var outputFileStream = new FileStream(outputFileName, FileMode.Create))
                        {
                            ICryptoTransform cryptoAES = AES.CreateEncryptor();
                            using (CryptoStream cryptoStream = new CryptoStream(outputFileStream, cryptoAES, CryptoStreamMode.Write))
                            {
                                // Encrypt XmlDocument to the stream.
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // Writes the final padded block. PKCS7 always adds 1 to 16 bytes,
                                // so 100 plaintext bytes become 112 bytes of ciphertext.
                                cryptoStream.FlushFinalBlock();
                            }
                        }
                    }
                }
            }
        }

        public XmlDocument DecryptXMLFile(string inputFileName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the decrypted XML are not
            // fetched.
            doc.XmlResolver = null;

            using (SymmetricAlgorithm AES = Aes.Create())
            {
                AES.Mode = CipherMode.CBC;
                AES.Padding = PaddingMode.PKCS7;
                AES.BlockSize = AES_BLOCK_SIZE;
                AES.KeySize = AES_KEY_LENGTH;

                // GetSalt - to generate a consistent salt.
                byte[] salt = this.GetSalt();

                // Pass password, salt and iterations to Rfc2898DeriveBytes.
                using (Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(paswd, salt, iterations))
                {
                    AES.Key = rfc2898DeriveBytes.GetBytes(AES.KeySize / 8);
                    AES.IV = rfc2898DeriveBytes.GetBytes(AES.BlockSize / 8);

                    using (var inpuFileStream = new FileStream(inputFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        ICryptoTransform cryptoAES = AES.CreateDecryptor();
                        using (CryptoStream cryptoStream = new CryptoStream(inpuFileStream, cryptoAES, CryptoStreamMode.Read))
                        {
                            // Decrypt XmlDocument fromn the stream.
                            doc.Load(cryptoStream);
                        }
                    }
                }
            }

            return doc;
        }

        /// <summary>
        /// Folds the UTF-8 bytes of entropy plus guid into 64 buckets by adding each byte to bucket
        /// index mod 64. The result is deterministic, so encryption and decryption get the same
        /// salt.
        /// </summary>
        private byte[] GetSalt()
        {
            string guid = "<SALT_PLACEHOLDER>";
            byte[] bytes = Encoding.UTF8.GetBytes(entropy + guid);
            var numBuckets = 64;

            byte[] saltBuffer = new byte[numBuckets];
            saltBuffer.Initialize();

            // Byte 65 lands in bucket 1 on top of byte 1. If the input is shorter than 64 bytes,
            // the remaining buckets stay zero.
            for (int idx = 0; idx < bytes.Length; ++idx)
            {
                int iidx = idx % numBuckets;
                // The mask wraps each sum into a byte: a bucket holding 200 plus an input byte of
                // 100 gives 300, which is stored as 44.
                saltBuffer[iidx] = (byte)((saltBuffer[iidx] + bytes[idx]) & 0xff);
            }

            return saltBuffer;
        }

    }
}
