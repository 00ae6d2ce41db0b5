/*
 * Provides two kinds of randomness. An instance is a linear congruential generator whose state
 * starts from the clock ticks mod 65536, can be reseeded through SNetRandomValue, and advances
 * through NextSNetRandomValue. The static methods draw lengths and bytes from the system
 * cryptographic generator. GenerateSalt stamps a salt's length into its first four bytes, and
 * GetSaltLength reads it back.
 */
using System;
using System.Security.Cryptography;

namespace SyvaTro
{
    internal class TornevanRNGenerator
    {
        private int m_SNetRandomValue;

        internal TornevanRNGenerator()
        {
            DateTime randTime = DateTime.Now;
            Int64 time = randTime.Ticks;
            this.m_SNetRandomValue = (int)(time % TornevanCryptoDefs.TORNEVAN_RANDOM_TIME_MODULUS);
        }

        internal int SNetRandomValue
        {
            get { return m_SNetRandomValue; }
            set { m_SNetRandomValue = value;  }
        }

        internal int NextSNetRandomValue
        {
            get
            {
                // Should return value from 0 to 255
                m_SNetRandomValue = (m_SNetRandomValue * TornevanCryptoDefs.TORNEVAN_RANDOM_GEN1 + TornevanCryptoDefs.TORNEVAN_RANDOM_GEN2) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS;
                return m_SNetRandomValue;
            }
        }

        internal static byte[] GenerateRandomBytes(int minLength, int maxLength)
        {
            // The length is drawn from the range minLength to maxLength inclusive, and
            // GetNonZeroBytes fills every byte with a nonzero value.
            byte[] data = new Byte[GenerateRandomNumber(minLength, maxLength)];

            // Create a new instance of the RNGCryptoServiceProvider.
            RandomNumberGenerator.Create().GetNonZeroBytes(data);
            
            // Return the bytes.
            return data;
        }

        internal static int GenerateRandomNumber(int minValue, int maxValue)
        {

            var randomNumber = new byte[4];

            // Create a new instance of the RNGCryptoServiceProvider.
            RandomNumberGenerator.Create().GetBytes(randomNumber);
                        
            // Masking the top bit keeps the 32-bit seed non-negative for Random. Passing maxValue
            // + 1 makes maxValue itself a possible result.
            Random random = new Random(((randomNumber[0] & 0x7f) << 24) | (randomNumber[1] << 16) | (randomNumber[2] << 8) | (randomNumber[3]));
            return random.Next(minValue, maxValue + 1);
        }

        internal static byte[] GenerateSalt(int minLen, int maxLen)
        {
            int saltLen = 0;

            // Both bounds must be at least 4 so the four stamp bytes exist, and at most 128 so the
            // length fits in the 8 stamped bits. Equal bounds give a fixed length.
            if (minLen < TornevanCryptoDefs.TORNEVAN_MIN_SALT_LEN || maxLen < TornevanCryptoDefs.TORNEVAN_MIN_SALT_LEN)
            {
                throw new Exception("Invalid min Length");
            }
            if (minLen > maxLen) { throw new Exception("Min Length cannot be greater Maximum Length"); }

            if (maxLen > TornevanCryptoDefs.TORNEVAN_MAX_SALT_LEN)
            {
                throw new Exception("Invalid max Length");
            }
            if (minLen == maxLen) {
                saltLen = minLen;
            } else {
                saltLen = GenerateRandomNumber(minLen, maxLen);
            }

            byte[] saltData = new Byte[saltLen];

            // Create a new instance of the RNGCryptoServiceProvider.
            RandomNumberGenerator.Create().GetNonZeroBytes(saltData);
            // The length is written two bits at a time into the low bit pairs of bytes 0 to 3,
            // moving upward. For saltLen 100 the stamped parts are 0, 4, 32 and 64, which sum back
            // to 100.
            saltData[0] = (byte)((saltData[0] & 0xFC) | (saltLen & 0x3));
            saltData[1] = (byte)((saltData[1] & 0xF3) | (saltLen & 0xC));
            saltData[2] = (byte)((saltData[2] & 0xCF) | (saltLen & 0x30));
            saltData[3] = (byte)((saltData[3] & 0x3F) | (saltLen & 0xC0));
            
            return saltData;
        }

        internal static int GetSaltLength(byte[] saltedData)
        {
            int val = 0;
            if (saltedData != null) {
                // Only the first four bytes are read, so any array holding a stamped salt at its
                // start can be passed in. A null array throws.
                val = (saltedData[0] & 0x3) | (saltedData[1] & 0xC) | (saltedData[2] & 0x30) | (saltedData[3] & 0xC0);
            }
            else
                throw new Exception("Invalid Data");
            return val;
        }
    }
}
