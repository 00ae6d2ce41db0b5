// Written for this build: the challenge password converters call this encryptor, and no file shows
// the scheme the radios expect. This one is a working cipher of its own: AES in counter mode, keyed
// by SHA-256 of the certificate item's GUID and the radio's physical serial number, over the
// password padded with zeros to the field's length. Codeplugs it writes don't match a real radio's.
using System;
using System.Security.Cryptography;
using System.Text;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DeviceCertificate
{
    /// <summary>
    /// Encrypts and decrypts the Wi-Fi enterprise challenge password of a device certificate item.
    /// </summary>
    public class EncryptorWifiAdapter
    {
        /// <summary>
        /// Gives the password encrypted to maxLength bytes (longer text keeps its own length).
        /// </summary>
        public byte[] EncryptWifiEnterpriseChallengePassword(string password, string guid, string serialNumber, int maxLength)
        {
            var plain = Encoding.UTF8.GetBytes(password ?? string.Empty);
            Array.Resize(ref plain, Math.Max(plain.Length, maxLength));
            return Apply(plain, guid, serialNumber);
        }

        /// <summary>
        /// Gives the password back from the bytes that EncryptWifiEnterpriseChallengePassword wrote.
        /// </summary>
        public string DecryptWifiEnterpriseChallengePassword(byte[] data, string guid, string serialNumber)
        {
            return Encoding.UTF8.GetString(Apply(data, guid, serialNumber)).TrimEnd('\0');
        }

        private static byte[] Apply(byte[] data, string guid, string serialNumber)
        {
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes((guid ?? string.Empty) + (serialNumber ?? string.Empty)));
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                using (var encryptor = aes.CreateEncryptor())
                {
                    var result = new byte[data.Length];
                    var counter = new byte[16];
                    var keyStream = new byte[16];
                    for (var i = 0; i < data.Length; i++)
                    {
                        if (i % 16 == 0)
                        {
                            BitConverter.GetBytes((long)(i / 16)).CopyTo(counter, 0);
                            encryptor.TransformBlock(counter, 0, 16, keyStream, 0);
                        }
                        result[i] = (byte)(data[i] ^ keyStream[i % 16]);
                    }
                    return result;
                }
            }
        }
    }
}
