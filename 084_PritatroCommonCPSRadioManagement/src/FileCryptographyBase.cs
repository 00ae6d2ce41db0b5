/*
 * Derives a 32-byte AES key from an IV and a secret, and turns a decrypting stream into a
 * decompressed byte array. The secret is either the SHA-256 of the UTF-8 bytes of
 * ConfigCryptoAesInput or a hash the caller passes in. It is folded to 16 bytes, XORed with the
 * IV, and hashed again with SHA-256 to give the key. The caller builds the CryptoStream itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal abstract class FileCryptographyBase: FileCryptographyConstants
    {
        public FileCryptographyBase()
        {

        }

        /// <summary>
        /// The IV must be 16 bytes, since it is XORed bit by bit with the 16-byte secret. The final
        /// SHA-256 gives 32 bytes, the AES-256 key size.
        /// </summary>
        internal byte[] ComputeAesEncryptionKey(byte[] ivBytes, byte[] passwordHashByte = null)
        {
            if (passwordHashByte == null)
            {
                passwordHashByte = ComputeAesSecret(ConfigCryptoAesInput);
            }
            else
            {
                passwordHashByte  = Compute16ByteLongByteArray(passwordHashByte);
            }
            var windowsHandshakeByte = passwordHashByte;
            var AESKeySecret = ComputeXorOn16ByteArrays(ivBytes, windowsHandshakeByte);
            var AESEncryptionKey = SHA256.Create().ComputeHash(AESKeySecret);
            return AESEncryptionKey;
        }

        private byte[] Compute16ByteLongHash(byte[] input)
        {
            var hashByte = SHA256.Create().ComputeHash(input);
            return Compute16ByteLongByteArray(hashByte);
        }

        private byte[] ComputeAesSecret(string inputString)
        {
            var inputStringByte = Encoding.UTF8.GetBytes(inputString);
            var shortHashByte = Compute16ByteLongHash(inputStringByte);
            return shortHashByte;
        }

        /// <summary>
        /// BitArray.Xor needs both arrays to be the same length. CopyTo throws if the result is
        /// longer than 16 bytes.
        /// </summary>
        private byte[] ComputeXorOn16ByteArrays(byte[] byteArray1, byte[] byteArray2)
        {
            var xor1 = new BitArray(byteArray1);
            var xor2 = new BitArray(byteArray2);
            var result = xor1.Xor(xor2);
            var output = new byte[16];
            result.CopyTo(output, 0);
            return output;
        }

        /// <summary>
        /// Folds a 32-byte value such as a SHA-256 hash to 16 bytes: output byte 0 is input[0] XOR
        /// input[16], and byte 15 is input[15] XOR input[31].
        /// </summary>
        private byte[] Compute16ByteLongByteArray(byte[] input)
        {
            var firstHalf = input.Take(16).ToArray();
            var secondHalf = input.Skip(16).Take(16).ToArray();
            var result = ComputeXorOn16ByteArrays(firstHalf, secondHalf);
            return result;
        }
        /// <summary>
        /// Copies the whole decompressed content into memory and replaces the caller's byteBuffer
        /// with a new array. Disposing the GZipStream also disposes crStream.
        /// </summary>
        public void DecryptDecompressedByteArray(ref byte[] byteBuffer, CryptoStream crStream)
        {
            using (var decompressStream = new GZipStream(crStream, CompressionMode.Decompress))
            {
                using (var exportStream = new MemoryStream())
                {
                    decompressStream.CopyTo(exportStream);
                    byteBuffer = exportStream.ToArray();
                }
            }
        }
    }
}
