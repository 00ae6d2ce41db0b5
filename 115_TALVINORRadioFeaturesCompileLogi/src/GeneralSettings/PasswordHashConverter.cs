/*
 * Turns a codeplug password into a 60-byte salted SHA-256 record when packing, and shows that
 * record as a 120-character uppercase hex string when unpacking. Pack picks its source text by
 * product line and hashes it through ComputeHash. ComputeHash puts a big-endian algorithm id and a
 * fresh random salt in front of the digest and returns the whole record as hex.
 * CvtHashData2ByteArray then parses that hex into the byte array stored as the CP value. An empty
 * source becomes all-0xFF bytes instead. UnPack does only the reverse hex formatting, so the GUI
 * value holds the stored record, not the password.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    /// <summary>
    ///     Defines Password Converter to hash the password
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH",
        ProductFamily.Nxx, "13.01.00")]
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH", 
        ProductFamily.Mtp, "14.00.00")]
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH", 
        ProductFamily.Lxx | ProductFamily.Mxx, "06.01.00")]
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH",
        ProductFamily.PremierRs)]
    public class PasswordHashConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Algorithm id written as the first four bytes of every hash record; ComputeHash accepts
        /// no other value.
        /// </summary>
        private const uint HASH_ALGORITHM_1 = 1;
        /// <summary>
        /// Salt size in bytes; with the 4-byte id and the 32-byte SHA-256 digest it makes up the
        /// 60-byte record.
        /// </summary>
        private const uint HASH_SALT_LENGTH = 24;
        /// <summary>
        /// Byte length of the packed CP array: 4 + 24 + 32 = 60, so a full record fills it exactly
        /// and needs no padding or truncation.
        /// </summary>
        private const int ARRAY_LENGTH = 60;

        /// <summary>
        ///     Hash the GUI level value and write to CP level array.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            string originalPwdHash;

            // Mtp and IP product lines never hash a password here: the source stays empty and
            // falls into the all-0xFF branch below.
            if (dlField.Document.ProductLine == ProductFamily.Mtp
                || dlField.Document.ProductLine == ProductFamily.IP)
            {
                originalPwdHash = string.Empty;
            }
            else
            {
                // Other product lines hash the GUI value of the sibling RC_CPPASSWORD field.
                IStrField rcCPPassword = dlField.GetSiblingNotNull<IStrField>("RC_CPPASSWORD");
                originalPwdHash = rcCPPassword.Value;
            }

            if (string.IsNullOrEmpty(originalPwdHash))
            {
                // An empty or null password is stored as 120 'F' characters, which parse to 60
                // bytes of 0xFF.
                originalPwdHash = new string('F',120);
            }
            else
            {
                // A fresh random salt is drawn on each call, so packing the same password twice
                // gives different records.
                originalPwdHash = this.ComputeHash(originalPwdHash, null, HASH_ALGORITHM_1);
            }
            
            // Parses the 120 hex characters pairwise into the 60-byte array.
            byte[] LcdDataArray = this.CvtHashData2ByteArray(originalPwdHash, ARRAY_LENGTH);
            dlField.CPValue = new ByteArrayValue() { Data = new MemoryStream(LcdDataArray) };
        }

        /// <summary>
        ///     Convert the CP level array to a hex string and write to GUI value
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            IStrField rcCurrentPlugPasswordHash = dlField.Cast<IStrField>();
            // The CP value must be a ByteArrayValue; its bytes come back as the 120-character
            // uppercase hex string that becomes the GUI value.
            ByteArrayValue cpPwdArr = rcCurrentPlugPasswordHash.CPValue as ByteArrayValue;
            byte[] LcdDataArray =  cpPwdArr.Data.ToArray();
            rcCurrentPlugPasswordHash.Value = this.CvtByteArray2Str(LcdDataArray);
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits with the invariant culture; a null array
        /// gives an empty string, e.g. {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public string CvtByteArray2Str(byte[] dataArray)
        {
            StringBuilder valueStr = new StringBuilder();
            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.Length; i++)
                {
                    valueStr.Append(dataArray[i].ToString("X2", System.Globalization.NumberFormatInfo.InvariantInfo));
                }
            }
            return valueStr.ToString();
        }

        public byte[] CvtHashData2ByteArray(string str, int length)
        {
            // Null or empty text and a negative length both throw ArgumentNullException.
            if (string.IsNullOrEmpty(str) || length < 0)
            {
                throw new ArgumentNullException("str", "Argument Null");
            }

            byte[] returnValueByteArray = new byte[length];
            int targetHashStrLen = 2 * length;
            // Normalises the text to exactly two hex digits per output byte: shorter text is
            // left-padded with '0', e.g. "ABC" for length 2 becomes "0ABC" and yields 0x0A, 0xBC.
            if (str.Length < targetHashStrLen)
            {
                str = str.PadLeft(targetHashStrLen, '0');
            }
            else if (str.Length > targetHashStrLen)
            {
                // Longer text keeps only its leading 2 * length characters; the rest is dropped.
                str = str.Substring(0, targetHashStrLen);
            }
            
            for (int i = 0; i < length; i++)
            {
                // Each pair is parsed as base-16; a non-hex character makes Convert.ToByte throw
                // FormatException.
                returnValueByteArray[i] = System.Convert.ToByte(str.Substring(i * 2, 2), 16);
            }
            return returnValueByteArray;
        }

        /// <summary>
        /// Compute hash
        /// </summary>
        /// <param name="input">Input String for hash</param>
        /// <param name="salt">Salt</param>
        /// <returns></returns>
        public string ComputeHash(string input, byte[] salt = null, uint algorithm = HASH_ALGORITHM_1)
        {
            // Null or empty input throws; Pack calls this only for a non-empty password.
            if (string.IsNullOrEmpty(input))
            {
                throw new ArgumentNullException("input", "Argument Null");
            }

            byte[] targetHashArray = null;

            switch (algorithm)
            {
                case HASH_ALGORITHM_1:
                    // BitConverter yields the uint in machine byte order; reversing on
                    // little-endian hosts makes the id always big-endian, 00 00 00 01.
                    byte[] hashAlgoArray = BitConverter.GetBytes(HASH_ALGORITHM_1);
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(hashAlgoArray);
                    }

                    // A caller that passes in a salt gets the same hex string again for the same
                    // input; Pack passes null, so it gets a new salt each time.
                    if (salt == null)
                    {
                        salt = this.ComputeSalt(HASH_SALT_LENGTH);
                    }

                    byte[] hashCoreArray = this.ComputeSHA256Hash(input, salt);
                    // Record layout: 4-byte id, then the salt, then the 32-byte digest; with the
                    // default salt that is 60 bytes.
                    targetHashArray = hashAlgoArray.Concat(salt).Concat(hashCoreArray).ToArray();
                    break;
                default:
                    // Any algorithm other than 1 raises LegacyCommonException with the
                    // invalid-input error code.
                    throw new LegacyCommonException(CommonErrorCode.InputInvalidValue, System.FormattableString.Invariant($"Invalid HASH ALGORITHM: {algorithm}"));
            }

            // Output is two uppercase hex digits per byte, 120 characters for a 60-byte record.
            StringBuilder resultStr = new StringBuilder();
            for (int i = 0; i < targetHashArray.Length; i++)
            {
                resultStr.Append(targetHashArray[i].ToString("X2", System.Globalization.NumberFormatInfo.InvariantInfo));
            }

            return resultStr.ToString();
        }

        private byte[] ComputeSalt(uint length = HASH_SALT_LENGTH)
        {
            byte[] saltArray = new byte[length];
            // Fills the buffer from the platform's cryptographic random number generator and
            // disposes the provider afterwards.
            using (RNGCryptoServiceProvider rngCSP = new RNGCryptoServiceProvider())
            {
                rngCSP.GetBytes(saltArray);
            }

            return saltArray;
        }

        private byte[] ComputeSHA256Hash(string input, byte[] salt)
        {
            // The salt bytes come before the UTF-8 bytes of the input, so the same salt and text
            // always hash alike; SHA-256 returns 32 bytes.
            byte[] targetHashArray = salt.Concat(Encoding.UTF8.GetBytes(input)).ToArray();
            byte[] result = null;
            using (SHA256 executor = SHA256.Create())
            {
                result = executor.ComputeHash(targetHashArray);
            }

            return result;
        }
    }
}
