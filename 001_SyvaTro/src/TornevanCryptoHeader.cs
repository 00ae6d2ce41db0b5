/*
 * Header for the stream format. The parameterless constructor builds a random plaintext of salt1,
 * key bytes and salt2, hides the key-byte count in salt1, and SmartNet-encodes the result. The
 * other constructor wraps bytes read back from a stream. Key reverses this: it decodes the data,
 * uses the salt length and the hidden count to locate the key bytes, and hands them to
 * TornevanKeyManager to obtain the AES instance.
 */
using System;

namespace SyvaTro
{
    internal class TornevanCryptoHeader : TornevanCryptoHeaderBase
    {
        private byte[] data;

        internal TornevanCryptoHeader(byte[] encrytedData)
        {
            data = encrytedData;
        }

        internal TornevanCryptoHeader()
        {
            Create();
        }

        private byte[] Encrypt(byte[] plainData)
        {
            TornevanSmartNetAlgorithm encDec = new TornevanSmartNetAlgorithm();
            return encDec.Encrypt(plainData);
        }

        private byte[] Decrypt()
        {
            TornevanSmartNetAlgorithm encDec = new TornevanSmartNetAlgorithm();
            return encDec.Decrypt(data);
        }

        internal override byte[] Data
        {
            get
            {
                return this.data;
            }
        }

        internal override object Key
        {
            get
            {
                byte[] plainData = Decrypt();
                byte[] passwdHint = null;
                // The salt length comes from the first four bytes, which GenerateSalt stamped, so
                // the key bytes start right after salt1.
                int saltLen = TornevanRNGenerator.GetSaltLength(plainData);
                passwdHint = new byte[GetPasswordLength(plainData)];
                Array.Copy(plainData, saltLen, passwdHint, 0, passwdHint.Length);
                TornevanKeyManager keyMgmt = new TornevanKeyManager();
                return keyMgmt.GetKey(passwdHint);
            }
        }

        private void Create() {
            // salt1 is 16 to 32 bytes long, so bytes 4 to 7 exist past the four length-stamp
            // bytes. The key is 8 to 64 bytes, a count that fits in the 8 bits spread across those
            // bytes.
            byte[] salt1 = TornevanRNGenerator.GenerateSalt(TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH, TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH * 2);
            byte[] key = TornevanRNGenerator.GenerateRandomBytes(8, 64);
            byte[] salt2 = TornevanRNGenerator.GenerateSalt(TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH, TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH * 2);

            // This must run before salt1 is copied into plainData. It only alters bytes 4 to 7, so
            // the salt length stamped in bytes 0 to 3 survives.
            SavePasswordLength(salt1, key.Length);

            byte[] plainData = new byte[salt1.Length + key.Length + salt2.Length];
            Array.Copy(salt1, 0, plainData, 0, salt1.Length);
            Array.Copy(key, 0, plainData, salt1.Length, key.Length);
            Array.Copy(salt2, 0, plainData, salt1.Length + key.Length, salt2.Length);

            this.data = Encrypt(plainData);
        }

        private void SavePasswordLength(byte[] dest, int val)
        {
            // Two bits of the value go into each byte, and every other bit is kept. For val 45 the
            // bytes receive 1, 12, 32 and 0; GetPasswordLength ORs these back together to get 45.
            dest[4] = (byte)((dest[4] & 0xFC) | (val & 0x3));
            dest[5] = (byte)((dest[5] & 0xF3) | (val & 0xC));
            dest[6] = (byte)((dest[6] & 0xCF) | (val & 0x30));
            dest[7] = (byte)((dest[7] & 0x3F) | (val & 0xC0));
        }

        private int GetPasswordLength(byte[] plainData)
        {
            int val = 0;
            if (plainData != null) {
                val = (plainData[4] & 0x3) | (plainData[5] & 0xC) | (plainData[6] & 0x30) | (plainData[7] & 0xC0);
            }
            else
                throw new Exception("Invalid Data");
            return val;
        }
    }

    internal abstract class TornevanCryptoHeaderBase
    {
        internal abstract byte[] Data { get; }
        internal abstract object Key { get; }
    }
}
