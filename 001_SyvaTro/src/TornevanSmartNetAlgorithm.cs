/*
 * Byte cipher used to encode the headers. Encrypt emits a 9-byte header of generator bytes; bytes
 * 5, 6 and 8 seed the keystream, and byte 7 is overwritten at the end with the total output
 * length. Each input byte is then XORed with a running working_key, which advances using the
 * plaintext byte and the generator. Outputs equal to 26 or 27 are escaped as two-byte pairs.
 * Decrypt feeds bytes one at a time to decryptChar, which keeps its state in the instance fields
 * between calls.
 */
using System;

namespace SyvaTro
{
    public class TornevanSmartNetAlgorithm
    {
        /// <summary>
        /// Encoded bytes equal to 26 or 27 are never written alone; the 27 value introduces an
        /// escape pair.
        /// </summary>
        private const int TORNEVAN_TESCAPE = 27;
        private const int TORNEVAN_TEOF = 26;

        private const int TORNEVAN_START_POS = 0;

        private byte working_key;
        private uint char_pos;
        private Boolean was_escape;
        private byte m_key1, m_key2, m_key3, chr;

        private TornevanRNGenerator tornevanRng;
       
        /*Encrypt Method*/
        internal byte[] Encrypt(byte[] input)
        {
            byte[] encrypt_buffer = null;
            int in_len = input.Length;
            // In the worst case every byte is escaped, giving 9 header bytes plus 2 per input
            // byte, and 10 + 2n covers that. An empty input throws at input[0].
            encrypt_buffer = new byte[10 + 2 * in_len];

            /* For the first character we must use a different function. */
            int nPosition = 0;
            nPosition += encryptChar(input[0], true, encrypt_buffer, nPosition);

            /* now do the rest of the characters */
            byte[] tempVal;
            for (int i = 1; i < in_len; i++)
            {
                nPosition += encryptChar(input[i], false, encrypt_buffer, nPosition);
            }
            tempVal = new byte[nPosition];
            Array.Copy(encrypt_buffer, tempVal, nPosition);
            // Records the length that ExtractHeader reads. Decoding ignores header byte 7, so
            // overwriting it does not disturb the keystream seed.
            tempVal[7] = (byte)tempVal.Length;
            return tempVal;
        }

        private int encryptChar(byte in_buf, bool is_first_char, byte[] encrypt_buffer, int nPos)
        {
            DateTime ldt = System.DateTime.Now;
            Int64 curTime = ldt.Ticks;
            byte c,  key, second_key, first_key;
            int i, n;
            if (is_first_char)
            {
                // Initialize Random Number Generator here....
                tornevanRng = new TornevanRNGenerator();
                // First fill up entire array w/ num between 0-255 and store keys/values that makeup the first key to the back of the array

                // To stop tools to determine the encrypted data fill the following buffer with random values
                for(int x = 0; x < 9; x++)
                {
                    // All 9 header bytes are filled from the clock-seeded generator before bytes
                    // 5, 6 and 8 are drawn again as the actual seed bytes.
                    encrypt_buffer[x] = (byte)(tornevanRng.NextSNetRandomValue);
                }

                encrypt_buffer[TornevanCryptoDefs.TORNEVAN_HDR_KEY1_ADDR] = (byte)(tornevanRng.NextSNetRandomValue);
                key = encrypt_buffer[TornevanCryptoDefs.TORNEVAN_HDR_KEY1_ADDR];

                encrypt_buffer[TornevanCryptoDefs.TORNEVAN_HDR_KEY2_ADDR] = (byte)(tornevanRng.NextSNetRandomValue);
                second_key = encrypt_buffer[TornevanCryptoDefs.TORNEVAN_HDR_KEY2_ADDR];
                // Example: with bytes 200 and 100, first_key = 300 % 256 = 44. With byte 8 equal
                // to 50, (44 - 50) % 256 = -6, and the byte cast gives 250. The decoder reaches
                // -6, which produces the same generator output modulo 256.
                first_key = (byte)((key + second_key) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS);

                encrypt_buffer[TornevanCryptoDefs.TORNEVAN_HDR_KEY3_ADDR] = (byte)(tornevanRng.NextSNetRandomValue);
                second_key = encrypt_buffer[TornevanCryptoDefs.TORNEVAN_HDR_KEY3_ADDR];
                first_key = (byte)((first_key - second_key) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS);

                tornevanRng.SNetRandomValue = first_key;
                working_key = (byte)(tornevanRng.NextSNetRandomValue);
                // The first encoded byte goes right after the 9-byte header.
                n = TornevanCryptoDefs.TORNEVAN_START_ENCRYPT;
            }
            else
            {
                n = 0;
            }

            c = (byte)((byte)in_buf ^ working_key);

            // The pair always starts with 27. A real 26 is followed by 229. A real 27 is followed
            // by a random byte that is neither 229, 26 nor 27, and the decoder reads any byte
            // other than 229 as 27.
            if (c == TORNEVAN_TEOF || c == TORNEVAN_TESCAPE)
            {
                encrypt_buffer[n + nPos] = TORNEVAN_TESCAPE;
                n++;

                if (c == TORNEVAN_TESCAPE)
                {
                    // Now the trick: the real chr was a ESCAPE character. To indicate this
                    // we must have an ESCAPE character following the first. 
                    // But we cheat: the next character, instead of being ESCAPE will be
                    // a random character != ESCAPE or EOF.

                    key = (byte)tornevanRng.SNetRandomValue;
                    do
                    {
                        c = (byte)(tornevanRng.NextSNetRandomValue);
                    } while (c == 229 || c == TORNEVAN_TESCAPE || c == TORNEVAN_TEOF);
                    tornevanRng.SNetRandomValue = key;

                }
                else
                {
                    // here the real value was ESCAPE EOF - to encode, we use ESCAPE DUMMY.

                    c = 229;   /* any value */
                }
            }

            encrypt_buffer[n + nPos] = c;
            n++;
            first_key = (byte)(tornevanRng.NextSNetRandomValue);
            // The next key depends on the plaintext byte and exactly one generator draw per input
            // byte, whether or not the byte was escaped. The decoder mirrors this using the
            // recovered byte.
            working_key = (byte)((working_key + in_buf + first_key) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS);
            return n;
        }

        /*Decrypt Methods*/
        internal byte[] Decrypt(byte[] input)
        {
            // Each input byte yields at most one output byte, so a buffer of the input's length is
            // enough.
            int i, decrypt_buffer_length = 0;
            int total_num_chars = input.Length;
            byte[] decrypt_buffer = new byte[total_num_chars];
            Boolean is_first = true;
            for(i = 0; i < total_num_chars; i++) {
                decrypt_buffer_length += decryptChar(input[i], decrypt_buffer, is_first, decrypt_buffer_length);
                is_first = false;
            }
            byte[] returnVal = new byte[decrypt_buffer_length];
            Array.Copy(decrypt_buffer, returnVal, decrypt_buffer_length);
            return returnVal;

        }

        /// <summary>
        /// Public single-byte entry point. It returns 0 for header bytes and for the first byte of
        /// an escape pair, and 1 when it outputs a byte.
        /// </summary>
        public int DecryptChar(byte in_buf, out byte decrypt_buffer, bool is_first)
        {
            decrypt_buffer = 0;
            byte[] decryptBuf = new byte[1];
            int count = decryptChar(in_buf, decryptBuf, is_first, 0);
            if (count > 0) {
                decrypt_buffer = decryptBuf[0];
            }
            return count;
        }
        // SmartNet Algorithm ends

        /*Private Methods*/
        private int decryptChar(byte in_buf, byte[] decrypt_buffer, bool is_first, int position)
        {
            int count = 0;
            byte second_byte = 0;

            // is_first resets every field, so a new stream must begin with is_first true. The new
            // generator's clock seed is replaced when header byte 8 arrives.
            if (is_first)
            {
                char_pos = 0;
                was_escape = false;
                m_key1 = m_key2 = m_key3 = 0;
                working_key = 0;
                chr = 0;
                tornevanRng = new TornevanRNGenerator();
            }

            // Header bytes only update state; nothing is output until char_pos reaches 9.
            if (char_pos < TornevanCryptoDefs.TORNEVAN_START_ENCRYPT)
            {
                switch (char_pos)
                {
                    case TornevanCryptoDefs.TORNEVAN_HDR_KEY1_ADDR:
                        m_key1 = in_buf;
                        break;
                    case TornevanCryptoDefs.TORNEVAN_HDR_KEY2_ADDR:
                        m_key2 = in_buf;
                        break;
                    case TornevanCryptoDefs.TORNEVAN_HDR_KEY3_ADDR:
                        m_key3 = in_buf;
                        int nRandInit = m_key1;
                        nRandInit = (nRandInit + m_key2) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS;
                        // The result can be negative here, while the encoder wrapped the seed to a
                        // byte. Every generator output is cast to byte, so both sides still get
                        // the same working_key.
                        nRandInit = (nRandInit - m_key3) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS;
                        tornevanRng.SNetRandomValue = nRandInit;
                        working_key = (byte)(tornevanRng.NextSNetRandomValue);
                        break;
                    default:
                        break;
                }
                char_pos++;
            }
            else
            {
                // The second byte of a pair decides the escaped value, 229 meaning 26 and anything
                // else meaning 27, before the working key is applied.
                if (was_escape)
                {
                    /* we got an escaped character - decode pair */
                    second_byte = 229;

                    if (in_buf == second_byte)
                    {   /* real value was EOF */
                        chr = TORNEVAN_TEOF;
                    }
                    else
                    {
                        /* real value was ESCAPE */
                        chr = TORNEVAN_TESCAPE;
                    }

                    was_escape = false;
                    count++;

                }
                else if(in_buf == TORNEVAN_TESCAPE)
                {
                    was_escape = true;
                }
                else
                {
                    chr = in_buf;
                    count++;
                }
                // The keystream advances only when a byte is produced, matching the encoder's one
                // step per input byte.
                if(count != 0)  {
                    chr = (byte)(chr ^ working_key);
                    int temp = tornevanRng.NextSNetRandomValue;
                    working_key = (byte)((working_key + chr + temp) % TornevanCryptoDefs.TORNEVAN_RANDOM_MODULUS);

                    decrypt_buffer[position] = chr;
                }
            }
            return count;
        }
    }
}
