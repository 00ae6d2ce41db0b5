using System;
using System.IO;
using System.Security.Cryptography;

namespace AesOfb
{
    /// <summary>
    /// Encrypt and Decrypt overloads build the same configuration and call the same RunCipher,
    /// because the output is the input XORed with a keystream and applying the same keystream twice
    /// restores the data. Overloads that omit a block number or IV take the configuration defaults.
    /// </summary>
    public class AesOfb
    {
        private readonly AesOfbCipher aesOfbCipher = new AesOfbCipher();

        public byte[] Encrypt(byte[] input, byte[] key)
        {
            return aesOfbCipher.RunCipher(new AesOfbConfiguration { Input = input, Key = key });
        }

        public byte[] Encrypt(byte[] input, byte[] key, int blockNumber)
        {
            return aesOfbCipher.RunCipher(new AesOfbConfiguration
            {
                Input = input,
                Key = key,
                BlockNumber = blockNumber
            });
        }

        public byte[] Encrypt(byte[] input, byte[] key, byte[] iv)
        {
            return aesOfbCipher.RunCipher(new AesOfbConfiguration
            {
                Input = input,
                Key = key,
                InitializationVector = iv
            });
        }

        public byte[] Decrypt(byte[] input, byte[] key)
        {
            return aesOfbCipher.RunCipher(new AesOfbConfiguration { Input = input, Key = key });
        }

        public byte[] Decrypt(byte[] input, byte[] key, int blockNumber)
        {
            return aesOfbCipher.RunCipher(new AesOfbConfiguration
            {
                Input = input,
                Key = key,
                BlockNumber = blockNumber
            });
        }

        public byte[] Decrypt(byte[] input, byte[] key, byte[] iv)
        {
            return aesOfbCipher.RunCipher(new AesOfbConfiguration
            {
                Input = input,
                Key = key,
                InitializationVector = iv
            });
        }
    }

    public class AesOfbConfiguration
    {
        public byte[] Input { get; set; }
        public byte[] Key { get; set; }
        /// <summary>
        /// The default IV is eight bytes. RunCipher copies the IV into both halves of a 16-byte
        /// block, and the shift register reads indices 0 to 7.
        /// </summary>
        public byte[] InitializationVector { get; set; } = { 255, 255, 255, 255, 255, 255, 255, 255};
        /// <summary>
        /// The output is always 16 * BlockNumber bytes, so the default of 3 yields 48 bytes
        /// whatever the input length.
        /// </summary>
        public int BlockNumber { get; set; } = 3;
    }

    public class AesOfbCipher
    {
        /// <summary>
        /// This all-zero IV is used with the default CBC mode of Aes, so encrypting a single
        /// 16-byte block gives the plain AES block result.
        /// </summary>
        private readonly byte[] zeroDefIV = new byte[16];
        private const int Aes128KeyLengthInBytes = 16;

        public byte[] RunCipher(AesOfbConfiguration configuration)
        {
            // Zero is rejected here. A negative count instead makes Array.Resize throw.
            if (configuration.BlockNumber == 0)
            {
                throw new ArgumentException("Block number has to be greater than 0.", nameof(configuration.BlockNumber));
            }

            byte[] input = configuration.Input;
            // The IV is cloned because LinearFeedbackShiftRegister rewrites its array in place.
            // Without the clone, the caller's IV or the default array would change.
            byte[] IV = (byte[])configuration.InitializationVector.Clone();
            byte[] key = configuration.Key;

            // The input is truncated or zero-padded to whole blocks. For example, 20 input bytes
            // with BlockNumber 3 become 48 bytes, and the last 28 are zero.
            Array.Resize(ref input, Aes128KeyLengthInBytes * configuration.BlockNumber);

            int k = 0, txtpos = 0, pendpos = 0, pc = 0, T = Aes128KeyLengthInBytes, P = 0, L = Aes128KeyLengthInBytes;
            byte[] output = new byte[input.Length];
            int LFSR_size = 8;
            byte[] keystream = new byte[Aes128KeyLengthInBytes];

            // Start encrypting
            do
            {
                // k counts processed bytes and is never reset, so this seeding runs only once. The
                // first half is the IV, the second half is the IV after eight register steps, and
                // the block is then passed through AES.
                if (k == 0)
                {
                    pendpos = P;
                    IV.CopyTo(keystream, 0);
                    IV = LinearFeedbackShiftRegister(IV, LFSR_size);
                    IV.CopyTo(keystream, LFSR_size);
                    keystream = ComputeAES(keystream, key);
                }
                // pendpos counts the keystream bytes still unused. When it reaches zero, the
                // current keystream block is encrypted again to produce the next one, and 16 bytes
                // become available. On the first pass this second AES follows the seeding
                // immediately.
                if (pendpos == P)
                {
                    keystream = ComputeAES(keystream, key);
                    pendpos = T;
                }
                // This is the number of bytes for the round: the rest of the keystream block, or
                // fewer at the end of the input. Because the input length is a multiple of 16, it
                // is always 16.
                pc = Math.Min(input.Length - txtpos, pendpos);
                do
                {
                    // As pendpos falls from 16 to 1, T - pendpos runs from 0 to 15, so each
                    // keystream byte is used once per block.
                    if (T - pendpos >= 0 && T - pendpos < L)
                    {
                        output[txtpos] = (byte)(input[txtpos] ^ keystream[T - pendpos]);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                    txtpos++; 
                    k++; 
                    pendpos--; 
                    pc--;
                }
                while (pc > 0);
            }
            while (txtpos < input.Length);

            return output;
        }

        private byte[] ComputeAES(byte[] plain_Bytes, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 128;
                aes.BlockSize = 128;
                aes.Key = key;
                aes.IV = zeroDefIV;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(plain_Bytes, 0, plain_Bytes.Length);
                        return msEncrypt.ToArray();
                    }
                }
            }
        }

        private byte[] LinearFeedbackShiftRegister(byte[] iv, int lfsr_size)
        {
            // lfsr_size is the number of steps, and the function also returns the same array it
            // was given.
            for (int j = 0; j < lfsr_size; j++)
            {
                // Each step shifts the eight bytes left by one byte. It then appends a feedback
                // byte built from iv[0] XORed with bit slices spanning neighbouring byte pairs.
                // After eight steps, all eight bytes have been replaced.
                byte feedback = (byte)(iv[0] ^ ((iv[0] << 2) | (iv[1] >> 6)));
                iv[0] = iv[1];
                feedback ^= (byte)((iv[2] << 2) | (iv[3] >> 6));
                iv[1] = iv[2];
                iv[2] = iv[3];
                feedback ^= (byte)((iv[3] << 2) | (iv[4] >> 6));
                iv[3] = iv[4];
                feedback ^= (byte)((iv[4] << 5) | (iv[5] >> 3));
                iv[4] = iv[5];
                iv[5] = iv[6];
                feedback ^= (byte)((iv[6] << 1) | (iv[7] >> 7));
                iv[6] = iv[7];
                iv[7] = feedback;
            }

            return iv;
        }
    }
}
