/*
 * Header for the byte-array format. The plaintext is a 32-to-64-byte salt followed by 64 to 128
 * random key bytes. Four random indexes into the key bytes are hidden in the salt, and the whole
 * plaintext is SmartNet-encoded. Key decodes the data, takes everything after the salt as key
 * material, recovers the indexes, and calls the two-argument TornevanKeyManager.GetKey.
 */
using System;

namespace SyvaTro
{
    internal class TornevanEncryptionHeader : TornevanCryptoHeaderBase
    {
        private byte[] data;

        internal TornevanEncryptionHeader(byte[] encrytedData)
        {
           data = encrytedData;
        }

        internal TornevanEncryptionHeader()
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
                int saltLen = TornevanRNGenerator.GetSaltLength(plainData);
                // Everything after the salt is key material, with no trailing salt as in
                // TornevanCryptoHeader.
                passwdHint = new byte[plainData.Length - saltLen];
                Array.Copy(plainData, saltLen, passwdHint, 0, passwdHint.Length);
                int[] indexes = GetKeyIndexes(plainData);
                TornevanKeyManager keyMgmt = new TornevanKeyManager();
                return keyMgmt.GetKey(passwdHint, indexes);
            }
        }

        private void Create()
        {
            // A minimum length of 32 guarantees that bytes 7 to 22, which carry the indexes,
            // exist. It also keeps them clear of the length stamp in bytes 0 to 3.
            byte[] salt = TornevanRNGenerator.GenerateSalt(2 * TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH, 4 * TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH);
            // The key material is 64 to 128 bytes, from 4 × 16 up to 4 × 256 / 8.
            byte[] key = TornevanRNGenerator.GenerateRandomBytes(4 * TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH, 4 * TornevanCryptoDefs.TORNEVAN_AES_KEY_LENGTH / 8);
            // GenerateRandomNumber includes its maximum, so passing key.Length - 1 keeps every
            // index within the key bytes. The largest possible value, 127, also fits in 8 bits.
            SaveKeyIndexes(salt, key.Length - 1);
            byte[] plainData = new byte[salt.Length + key.Length];
            Array.Copy(salt, 0, plainData, 0, salt.Length);
            Array.Copy(key, 0, plainData, salt.Length, key.Length);
            this.data = Encrypt(plainData);
        }
        

        private void SaveKeyIndexes(byte[] dest, int max)
        {
            #region Save Key Indexes

            int[] indexes = new int[4];
            for (int i  = 0; i < 4; i++)
            {
                indexes[i] = TornevanRNGenerator.GenerateRandomNumber(0, max);
                // Index i is spread two bits at a time over bytes 7+4i to 10+4i, leaving the other
                // bits unchanged. Index 0 uses bytes 7 to 10, and index 3 uses bytes 19 to 22.
                dest[7 + 4 * i] = (byte)((dest[7 + 4 * i] & 0xFC) | (indexes[i] & 0x3));
                dest[8 + 4 * i] = (byte)((dest[8 + 4 * i] & 0xF3) | (indexes[i] & 0xC));
                dest[9 + 4 * i] = (byte)((dest[9 + 4 * i] & 0xCF) | (indexes[i] & 0x30));
                dest[10 + 4 * i] = (byte)((dest[10+ 4 * i] & 0x3F) | (indexes[i] & 0xC0));
            }
            #endregion
        }

        private int[] GetKeyIndexes(byte[] src)
        {
            #region Retrieve Key Indexes 
            int[] indexes = new int[4];
            for (int i = 0; i < 4; i++)
            {
                // Inverse of SaveKeyIndexes: it ORs the masked bits of the same four bytes to
                // rebuild each index.
                indexes[i] = (src[7 + 4 * i] & 0x3) | (src[8 + 4 * i] & 0xC) | (src[9 + 4 * i] & 0x30) | (src[10 + 4 * i] & 0xC0);
            }
            return indexes;
            #endregion
        }
    }
}
