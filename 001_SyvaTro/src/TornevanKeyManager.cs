/*
 * Holds one AES-256 CBC/PKCS7 instance and fills its Key and IV from hint bytes, using one of two
 * schemes. Each GetKey call overwrites and returns that same instance. The one-argument form mixes
 * the hint with bytes from an embedded key table, while the two-argument form uses only the hint
 * and four positions into it. Both pass the mixed bytes through PasswordDeriveBytes with SHA1, 10
 * iterations, and the hint as salt.
 */
using System;
using System.Security.Cryptography;
using SyvaTro.Properties;

namespace SyvaTro
{
    internal class TornevanKeyManager
    {
        private SymmetricAlgorithm m_symmetricKey;
        private byte[] m_keyData;
        private String hashType = "SHA1";

        internal TornevanKeyManager () {
            m_symmetricKey = Aes.Create();
            m_symmetricKey.Mode = CipherMode.CBC;
            m_symmetricKey.Padding = PaddingMode.PKCS7;
            m_symmetricKey.BlockSize = TornevanCryptoDefs.TORNEVAN_AES_BLOCK_SIZE;
            m_symmetricKey.KeySize = TornevanCryptoDefs.TORNEVAN_AES_KEY_LENGTH;
        }

        internal SymmetricAlgorithm GetKey (byte[] passwdHint) {
            LoadKeyData();
            // Twenty indexes in the range 0 to 1023 select bytes from the key table, so the table
            // must hold at least 1024 bytes.
            int[] indexes = (int[])GetIndexes(passwdHint);
            byte[] dataVal = new byte[indexes.Length];
            for (int i = 0; i < indexes.Length; i++) {
                int k = (indexes[i]) % TornevanCryptoDefs.randomFactors.Length;
                // % binds tighter than ^, so each table byte is XORed with (factor + index) mod
                // 256, where the factor is chosen by index mod 20.
                dataVal[i] = (byte)(this.m_keyData[indexes[i]] ^ (TornevanCryptoDefs.randomFactors[k] + indexes[i]) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS);
            }
            byte[] salt = passwdHint;
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(dataVal, salt, hashType, 10);
            this.m_symmetricKey.Key = pdb.GetBytes(TornevanCryptoDefs.TORNEVAN_AES_KEY_LENGTH / 8);
            // The IV also comes from the key table, by way of the same indexes; see GetIV.
            this.m_symmetricKey.IV = GetIV(passwdHint, true);
            return m_symmetricKey;
        }

        internal SymmetricAlgorithm GetKey(byte[] passwdHint, int[] positions)
        {
            // Only three of the four positions are read: i % 3 cycles through positions 0, 1 and
            // 2.
            if (positions.Length != 4)
            {
                throw new Exception("Indexex Out Of Range");
            }
            TornevanRNGenerator rng = new TornevanRNGenerator();
            byte[] dataVal = new byte[passwdHint.Length];
            for (int i = 0; i < passwdHint.Length; i++) {
                int temp = 0;
                // The generator is reseeded from a hint byte before every draw, so its clock-based
                // starting value has no effect. Each draw gives a value from 0 to 255.
                rng.SNetRandomValue = passwdHint[positions[(i % 3)]];
                temp = rng.NextSNetRandomValue;
                dataVal[i] = (byte)(passwdHint[i] ^ temp);
            }
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(dataVal, passwdHint, "SHA1", 10);
            this.m_symmetricKey.Key = pdb.GetBytes(TornevanCryptoDefs.TORNEVAN_AES_KEY_LENGTH / 8);
            // The IV comes from dataVal, the XOR-mixed bytes, rather than from the hint itself.
            this.m_symmetricKey.IV = GetIV(dataVal, false);
            return m_symmetricKey;
        }

        private byte[] GetIV (byte[] data, bool fromDB) {
            byte[] iv = new byte[TornevanCryptoDefs.TORNEVAN_AES_IV_LENGTH];
            if (fromDB)
            {
                int[] indexes = (int[])GetIndexes(data);
                for (int i = 0; i < iv.Length; i++)
                {
                    // iv[i] takes indexes[18 - i], so the 16 IV bytes come from indexes 18 down to
                    // 3, in reverse.
                    iv[i] = m_keyData[indexes[indexes.Length - 2 - i]]; 
                }
            }
            else {
                for (int i = 0; i < iv.Length; i++)
                {
                    // iv[i] = data[Length - 2 - i], which skips the last byte and needs at least
                    // 17 bytes. The hint here is 64 to 128 bytes long.
                    iv[i] = data[data.Length - 2 - i];
                }
            }
            
                    
            return iv;
        }

        private void LoadKeyData () {
            #region Updating Key Data
            try { 
                // If decoding fails, the exception is swallowed and m_keyData stays null on a new
                // instance, so the table lookup in GetKey then throws.
                m_keyData = Convert.FromBase64String(SyvaTro.Properties.Resources.AcpcryptoDef);
            }
            catch(Exception ) {}  
            #endregion
        }

        private Object GetIndexes(byte[] data)
        {
            int[] indexes = new int[20];
            int salt = 0;
            SHA1CryptoServiceProvider sha1obj = new SHA1CryptoServiceProvider();
            // Example: if the 20 SHA1 bytes sum to 2600, the starting index is 2600 % 1024 = 552,
            // and indexes[0] = (552 × 47381 + 25173) % 1024 = 925. Each index seeds the next. With
            // index below 1024 and the largest factor 47381, the product stays well inside int
            // range.
            byte[] hashVal = sha1obj.ComputeHash(data);
            for (int i = 0; i < hashVal.Length; i++) {
                salt += hashVal[i];
            }

            int index = salt % TornevanCryptoDefs.TORNEVAN_PASSWD_MODULUS;
            for (int i = 0; i < indexes.Length; i++)
            {
                indexes[i] = (index * TornevanCryptoDefs.randomFactors[i] + TornevanCryptoDefs.TORNEVAN_RANDOM_GEN1) % TornevanCryptoDefs.TORNEVAN_PASSWD_MODULUS;
                index = indexes[i];
            }

            return indexes;
        }
    }
}
