namespace Pritatro.Security.APTCertUtility
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Security;
	using System.Security.Cryptography;
	using System.Text;

    /// <summary>
    /// On invalid salt arguments these helpers end the process with Environment.Exit codes 256 to
    /// 258 instead of throwing.
    /// </summary>
    internal class APTCommonUtility
    {
        #region Internal Constants
        internal const int AES_KEY_LENGTH = 256;
        internal const int AES_BLOCK_SIZE = 128;
        internal const int AES_IV_LENGTH = 128;
        internal const int MIN_SALT_LEN = 4;
        internal const int MAX_SALT_LEN = 255;
        #endregion Internal Constants

        internal static bool SaveDataToFile(byte[] data, string path)
        {
            bool status = false;
            try
            {
                // FileMode.Create truncates an existing file, so a redeploy overwrites the old
                // contents.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {                    
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                    fs.Close();
                    status = true;
                }                
            }
            catch (Exception e)
            {
                status = false;
                Console.WriteLine("Error writing data to file {0}: " + e.Message, path);    
            }

            return status;
        }
		
		internal static void ZeroOut(Array data)
		{
            // Ensure that the data is not null, and has a length greater than 0
            if (data != null && data.Length > 0)
            {
                // I do not know of a possible way to ensure complete erasure, but clearing the array should be sufficient.
                Array.Clear(data, 0, data.Length);
                
            }
		}

        /// <summary>
        /// Overwrites each byte, then clears, leaving Count at 0. Null or empty lists are left
        /// alone.
        /// </summary>
        internal static void ZeroOut(List<byte> data)
        {
            if (data != null && data.Count > 0)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    data[i] = 0;
                }
                data.Clear();
            }
        }

        /// <summary>
        /// Length is 4 to 255 inclusive. GetNonZeroBytes means no byte is ever zero.
        /// </summary>
        internal static byte[] GenerateSalt(int minLen, int maxLen)
        {
            int readLength = 0;
            // Validity check the length parameters.
            if (minLen < MIN_SALT_LEN || 
				maxLen < MIN_SALT_LEN ||
				minLen > maxLen ||
				maxLen > MAX_SALT_LEN)
            {
                Console.WriteLine("Invalid Data Lenght.");
                Environment.Exit(256);
            }
            else
            {
                // Pick a length from the range minLen to maxLen for the "Salt" to be generated.
                readLength = APTCommonUtility.GenerateRandomNumber(minLen, maxLen);                
            }

            //Generate the "Salt" (random value of length readLength) returned by the function.
            byte[] salt = new byte[readLength];
            new RNGCryptoServiceProvider().GetNonZeroBytes(salt);
            return salt;
        }

        /// <summary>
        /// Packs an 8-bit length two bits per byte into bits 0-1, 2-3, 4-5 and 6-7, keeping each
        /// byte's other six bits. len 37 stores 1, 4, 32 and 0, and len must stay below 256.
        /// </summary>
        internal static void StoreSaltLength(byte[] destData, int offset, int len)
        {
            // Sanity check the lengths                        
            if (destData == null || destData.Length < offset + MIN_SALT_LEN || len > MAX_SALT_LEN)
            {
                Console.WriteLine("Invalid Data.");
                Environment.Exit(257);
            }

            // Using every byte in the destData array. and making all 11s of save lenght values
            // to zero.
            destData[offset] = (byte)((destData[offset] & 252) | (len & 3));
            destData[offset + 1] = (byte)((destData[offset + 1] & 243) | (len & 12));
            destData[offset + 2] = (byte)((destData[offset + 2] & 207) | (len & 48));
            destData[offset + 3] = (byte)((destData[offset + 3] & 63) | (len & 192));
        }

        internal static int GetSaltLength(byte[] saltedData, int offset)
        {
            // Using every byte in the destData array.
            int length = 0;
            if (saltedData == null || saltedData.Length < offset + MIN_SALT_LEN)
            {
                Console.WriteLine("Invalid Data.");
                Environment.Exit(258);
            }
            else
            {
                // Reverses StoreSaltLength, so the result is always 0 to 255. Bytes 1, 4, 32 and 0
                // give 37.
                length = (saltedData[offset] & 3) | 
				(saltedData[offset + 1] & 12) |
				(saltedData[offset + 2] & 48) | 
				(saltedData[offset + 3] & 192);
            }
            return length;
        }

		/// <summary>
		/// PBKDF2 with 1000 iterations and the default HMAC-SHA1. Rfc2898DeriveBytes throws for a
		/// salt under 8 bytes, and identical inputs are needed to reproduce a key.
		/// </summary>
		internal static byte[] GetDerivedData(byte[] inData, byte[] salt, int size)
		{
			// Do not assume the remains of the orignal plain data because modified version 
			// could be mixed into the item.
			byte[] inData1 = new byte[inData.Length];

			// Mix in the first salt byte using a bitwise or
			for (int i = 0; i < inData.Length; i++)
			{
				// OR only sets bits, so this transform cannot be reversed. Different inputs may
				// give the same bytes.
				inData1[i] = (byte)(inData[i] | salt[0] | 2);
			}

			// Do not forget that rule of 1000 is important for our argument.  Malicious user will have a hard time guessing
			// as GetBytes is salted with a 1000 iterattions.
			return new Rfc2898DeriveBytes(inData1, salt,1000).GetBytes(size);
		}

		/// <summary>
        /// Generates a positive random integer between minValue and maxValue, inclusive of both.
        /// The minValue parameter may be negative or zero, whereas the maxValue parameter may be zero or positive.
        /// The second parameter may not be smaller than the first.
        /// This algorithm is cryptographically secure, and significantly more random than System.Random.
        /// </summary>
        /// <returns>A positive random integer between minValue and maxValue</returns>
        internal static int GenerateRandomNumber(int minValue, int maxValue)
        {
            // The random number generator in the .NET Framework is not cryptographically secure.
            // Calling RNGCryptoServiceProvider's GetBytes method will ensure cryptographic security.
            byte[] randomBytes = new byte[4];
            new RNGCryptoServiceProvider().GetBytes(randomBytes);

            // Map the four random bytes onto the requested range.
            long range = (long)maxValue - minValue + 1;
            uint value = BitConverter.ToUInt32(randomBytes, 0);

            return (int)(minValue + (value % range));           
        }
    }
}
