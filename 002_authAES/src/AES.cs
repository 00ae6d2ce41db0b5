/*
 * Turns short passwords into uppercase hex ciphertext and back by zero-padding the encoded
 * password to whole 16-byte blocks and passing it to AesOfb.AesOfb. Every entry point builds the
 * same 16-byte AES key: the caller's key bytes in positions 0 to 7, then the 8 bytes of
 * CIPHER_KEY_APPENDIX. The plain pair works on UTF-16 text in exactly three blocks. The _Ex pair
 * lets the caller choose ASCII or UTF-16 and the block count, and the Wi-Fi (4 blocks) and
 * data-modem (3 blocks) wrappers fix those choices. Decryption reverses the hex step, decrypts,
 * decodes and cuts the text at the first NUL to drop the padding.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace authAES
{
    public static class AESCryptography
    {
        /// <summary>
        /// Caller-side half of the key used by every WithDefKey wrapper; it supplies bytes 0 to 7
        /// of the 16-byte AES key.
        /// </summary>
        public static readonly byte[] CIPHER_DEF_KEY =
                   new byte[] { 0x00, 0x00, 0x00, 0x00, 
                                0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Fills bytes 8 to 15 of every AES key, so only the first half of the key ever comes from
        /// the caller.
        /// </summary>
        private static readonly byte[] CIPHER_KEY_APPENDIX =
                   new byte[] { 0x00, 0x00, 0x00, 0x00, 
                                0x00, 0x00, 0x00, 0x00, };

        //0x00
        private static readonly byte PADDING = 0x00;

        //128 / 8 = 16
        private static readonly byte AES_KEY_LENGTH = 16;

        public static string AESEncryptWithDefKey(string plainPwd)
        {
            return AESEncrypt(plainPwd, CIPHER_DEF_KEY);
        }

        public static string AESDecryptWithDefKey(string encryptedPwd)
        {
            return AESDecrypt(encryptedPwd, CIPHER_DEF_KEY);
        }


        public static string AESEncrypt(string plainPwd, byte[] cipherKeyBytes)
        {
            // 24 UTF-16 characters make 48 bytes, which exactly fills the three 16-byte blocks
            // allocated below.
            if (plainPwd.Length > 24)
            {
                throw new EncryptionDecrytionFailedException();
            }
            
            // The caller supplies only half of the 16-byte key; the other 8 bytes come from
            // CIPHER_KEY_APPENDIX.
            if (cipherKeyBytes.Length != 8)
            {
                throw new EncryptionDecrytionFailedException();
            }

            string encryptedPwd = string.Empty;
            byte[] plainPwdBytes = Encoding.Unicode.GetBytes(plainPwd);
            byte[] cipherTextKeyBytes = new byte[AES_KEY_LENGTH];
            byte[] plainTextBytes = new byte[AES_KEY_LENGTH * 3];
            byte[] encryptedBytes = new byte[AES_KEY_LENGTH * 3];

            // Zero-filling the whole buffer makes every byte after the password NUL, which TrimEnd
            // later uses to find where the text ends; for example, "ab" gives 4 data bytes
            // followed by 44 zeros.
            for (int i = 0; i < plainTextBytes.Length; i++ )
            {
                plainTextBytes[i] = PADDING;
            }

            for (int i = 0; i < plainPwdBytes.Length; i++)
            {
                plainTextBytes[i] = plainPwdBytes[i];
            }

            for (int i = 0; i < cipherKeyBytes.Length; i++)
            {
                cipherTextKeyBytes[i] = cipherKeyBytes[i];
            }

            // Places the appendix at offsets 8 to 15, completing the 128-bit key.
            Array.Copy(CIPHER_KEY_APPENDIX, 0,
                       cipherTextKeyBytes, 0x08, 0x08);

            AesOfb.AesOfb aes = new AesOfb.AesOfb();
            encryptedBytes = aes.Encrypt(plainTextBytes, cipherTextKeyBytes);
            // Each byte becomes two uppercase hex digits, so the string is twice the ciphertext
            // length; AESDecrypt accepts only 96 characters, that is 48 bytes.
            foreach (Byte b in encryptedBytes)
            encryptedPwd += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:X2}", b);

            return encryptedPwd;
        }

        public static string AESDecrypt(string encryptedPwd, byte[] cipherKeyBytes)
        {
            // 96 hex characters decode to 48 bytes, the three-block size that AESEncrypt pads to.
            if (encryptedPwd.Length != 96)
            {
                throw new EncryptionDecrytionFailedException();
            }

            if (cipherKeyBytes.Length != 8)
            {
                throw new EncryptionDecrytionFailedException();
            }
           
            byte[] cipherTextKeyBytes = new byte[AES_KEY_LENGTH];
            byte[] decryptedBytes = new byte[AES_KEY_LENGTH * 3];
            byte[] encryptedBytes = HexString2Bytes(encryptedPwd);

            for (int i = 0; i < cipherKeyBytes.Length; i++)
            {
                cipherTextKeyBytes[i] = cipherKeyBytes[i];
            }

            Array.Copy(CIPHER_KEY_APPENDIX, 0, 
                       cipherTextKeyBytes, 0x08, 0x08);

            AesOfb.AesOfb aes = new AesOfb.AesOfb();
            decryptedBytes = aes.Decrypt(encryptedBytes, cipherTextKeyBytes);

            // Decodes as UTF-16 to match the encrypting side, then drops the zero padding.
            return TrimEnd(Encoding.Unicode.GetString(decryptedBytes));
        }

        public static string AESEncryptWithDefKey_ForWiFiPassword(string plainPwd)
        {
            // Encoding 0 selects ASCII, and 4 blocks give room for 64 ASCII characters.
            return AESEncrypt_Ex(plainPwd, CIPHER_DEF_KEY, 0, 4);
        }

        public static string AESDecryptWithDefKey_ForWiFiPassword(string encryptedPwd)
        {
            return AESDecrypt_Ex(encryptedPwd, CIPHER_DEF_KEY, 0, 4);
        }

        public static string AESEncryptWithDefKey_ForDataModemPassword(string plainPwd)
        {
            // Same as the Wi-Fi form but with 3 blocks, which give room for 48 ASCII characters.
            return AESEncrypt_Ex(plainPwd, CIPHER_DEF_KEY, 0, 3);
        }

        public static string AESDecryptWithDefKey_ForDataModemPassword(string encryptedPwd)
        {
            return AESDecrypt_Ex(encryptedPwd, CIPHER_DEF_KEY, 0, 3);
        }

        /// <summary>
        /// Unlike AESEncrypt, this method makes no length checks. Callers must pass encoding 0
        /// (ASCII) or 1 (UTF-16) and an encoded password of at most 16 × block_num bytes. Only the
        /// first 8 key bytes take effect, because the appendix overwrites bytes 8 to 15.
        /// </summary>
        public static string AESEncrypt_Ex(string plainPwd, byte[] cipherKeyBytes, int encoding, int block_num)
        {
            string encryptedPwd = string.Empty;
            byte[] plainPwdBytes = null;
            if (encoding == 0)
            {
                // The .NET ASCII encoding turns each non-ASCII character into '?'.
                plainPwdBytes = Encoding.ASCII.GetBytes(plainPwd);
            }
            else if (encoding == 1)
            {
                plainPwdBytes = Encoding.Unicode.GetBytes(plainPwd);
            }
            byte[] cipherTextKeyBytes = new byte[AES_KEY_LENGTH];
            byte[] plainTextBytes = new byte[AES_KEY_LENGTH * block_num];
            byte[] encryptedBytes = new byte[AES_KEY_LENGTH * block_num];

            for (int i = 0; i < plainTextBytes.Length; i++)
            {
                plainTextBytes[i] = PADDING;
            }

            for (int i = 0; i < plainPwdBytes.Length; i++)
            {
                plainTextBytes[i] = plainPwdBytes[i];
            }

            for (int i = 0; i < cipherKeyBytes.Length; i++)
            {
                cipherTextKeyBytes[i] = cipherKeyBytes[i];
            }

            Array.Copy(CIPHER_KEY_APPENDIX, 0,
                       cipherTextKeyBytes, 0x08, 0x08);

            AesOfb.AesOfb aes = new AesOfb.AesOfb();
            // block_num is passed on so the cipher handles the same number of blocks the buffer
            // was sized for.
            encryptedBytes = aes.Encrypt(plainTextBytes, cipherTextKeyBytes, block_num);
            foreach (Byte b in encryptedBytes)
                encryptedPwd += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:X2}", b);

            return encryptedPwd;
        }

        public static string AESDecrypt_Ex(string encryptedPwd, byte[] cipherKeyBytes, int encoding, int block_num)
        {
            string decryptedPwd = string.Empty;
            byte[] cipherTextKeyBytes = new byte[AES_KEY_LENGTH];
            byte[] decryptedBytes = new byte[AES_KEY_LENGTH * block_num];
            // The hex string is decoded as it stands, with no length check, and block_num tells
            // the cipher how many blocks to process.
            byte[] encryptedBytes = HexString2Bytes(encryptedPwd);

            for (int i = 0; i < cipherKeyBytes.Length; i++)
            {
                cipherTextKeyBytes[i] = cipherKeyBytes[i];
            }

            Array.Copy(CIPHER_KEY_APPENDIX, 0,
                       cipherTextKeyBytes, 0x08, 0x08);

            AesOfb.AesOfb aes = new AesOfb.AesOfb();
            decryptedBytes = aes.Decrypt(encryptedBytes, cipherTextKeyBytes, block_num);
            // The encoding value must match the one used when encrypting; otherwise the bytes
            // decode to different text.
            if (encoding == 0)
            {
                decryptedPwd = Encoding.ASCII.GetString(decryptedBytes);
            }
            else if (encoding == 1)
            {
                decryptedPwd = Encoding.Unicode.GetString(decryptedBytes);
            }
            return TrimEnd(decryptedPwd);
        }


        /// <summary>
        /// Produces the same uppercase two-digit form as the X2 formatting in the encrypt methods;
        /// for example, 0x3C gives "3" then "C".
        /// </summary>
        public static string HEXString(byte[] bytes)
        {
            string hex = string.Empty;
            foreach (byte b in bytes)
            {
                string highNibble = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:X}", (b & 0xF0) >> 4);
                string lowNibble = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:X}", (b & 0x0F));
                hex = hex + highNibble + lowNibble;
            }
            return hex;
        }

        /// <summary>
        /// Reads two characters per step, so "0AFF" gives {0x0A, 0xFF}; the hex parse accepts
        /// either letter case.
        /// </summary>
        public static byte[] HexString2Bytes(string hexString)
        {
            byte[] decryptedBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < hexString.Length; i++, i++)
            {
              decryptedBytes[i / 2] = byte.Parse(hexString.Substring(i, 2),
                                                 System.Globalization.NumberStyles.HexNumber,
                                                 System.Globalization.CultureInfo.InvariantCulture);
            }
            return decryptedBytes;
        }

        /// <summary>
        /// Cuts at the first NUL rather than trimming only trailing ones, so a password with an
        /// embedded NUL comes back shortened. With no NUL, IndexOf returns -1 and the string is
        /// returned whole.
        /// </summary>
        private static string TrimEnd(string strPassedIn)
        {
            int offset = strPassedIn.IndexOf((char)0x00);

            if (offset == 0)
            {
                strPassedIn = "";
            }
            else if (offset > 0) 
            {
                strPassedIn = strPassedIn.Substring(0, offset);
            }

            return strPassedIn;
        }



    }

    /// <summary>
    /// Thrown by AESEncrypt and AESDecrypt when an input or key length is rejected; it carries no
    /// message.
    /// </summary>
    [Serializable()]
    public class EncryptionDecrytionFailedException : Exception
    {
        public EncryptionDecrytionFailedException() : base() 
        {
        }
    }
}
