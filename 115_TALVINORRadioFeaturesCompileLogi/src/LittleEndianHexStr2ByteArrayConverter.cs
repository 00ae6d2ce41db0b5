/*
 * Converts the same authentication key field for the R2K families other than R1, storing the hex
 * text as bytes in reversed (little-endian) order. Pack pads the text and reverses it into bytes
 * through CvtStr2ByteArray, then wraps the bytes in a stream; UnPack reverses the bytes back to
 * text through CvtByteArray2Str. As in the R1 converter, the "∅" marker maps to the all-F bytes
 * and back.
 */
using System.IO;
using System.Globalization;
using System.Text;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// LittleEndianHexStr2ByteArrayConverter.
    /// </summary>
    [BLValueConverter("LinkEstablishment", "MTST_MTSTHMACAUTHKY", ProductFamily.R2K & ~ProductFamily.R1, "")]
    public class LittleEndianHexStr2ByteArrayConverter : AbstractBLValueConverter
    {
        /// <summary>
        ///  FULLF value.
        ///  </summary>
        readonly string m_FullFString = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
        readonly string m_SpecialString = "∅";

        #region  Private Functions

        private string CvtByteArray2Str(byte[] dataArray)
        {
            var sb = new StringBuilder();

            if (dataArray != null)
            {
                // hmac Key from R5K to R1 special ,reverse bytes
                for (int i = 0; i < dataArray.Length; i++)
                {
                    // Inserting each byte at index 0 reverses the byte order: {0xAB, 0x12} becomes
                    // "12AB".
                    sb.Insert(0, dataArray[i].ToString("X2", NumberFormatInfo.InvariantInfo));
                }
            }

            // Leading zeros are dropped, so {0x05, 0x00} yields "5", an all-zero or null array
            // yields an empty string, and a packed "0012AB" unpacks as "12AB".
            return sb.ToString().TrimStart('0');
        }

        private byte[] CvtStr2ByteArray(string strValue, int length)
        {
            var newStr = CompileUtility.PadLeftWithZero(strValue, length);

            // An odd length rounds down, so the last padded character is never read.
            var dataArray = new byte[length / 2];

            string str;
            var j = 0;
            //reverse array
            for (var i = dataArray.Length - 1; i >= 0; i--)
            {
                str = new string(new[] { newStr[j], newStr[j + 1] });
                // Pairs are read from the start of the text and written from the end of the array:
                // "12AB" with length 4 gives {0xAB, 0x12}. A non-hex pair makes Convert.ToByte
                // throw FormatException.
                dataArray[i] = System.Convert.ToByte(str, 16);
                j += 2;
            }

            return dataArray;
        }
        #endregion

        #region Pack / Unpack
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            byte[] byteArray;
            //Determine it's fullf's string
            if (strField.Value == m_SpecialString)
            {
                byteArray = this.CvtStr2ByteArray(m_FullFString, strField.MaxLength);
            }
            else
            {
                byteArray = this.CvtStr2ByteArray(strField.Value, strField.MaxLength);
            }

            strField.CPValue = new ByteArrayValue()
            {
                Data = new MemoryStream(byteArray)
            };
        }

        /// <summary>
        /// UnPack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void UnPack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            var cpValue = strField.CPValue as ByteArrayValue;
            if (cpValue == null)
            {
                // A missing or differently typed value unpacks as an empty key.
                strField.Value = string.Empty;
                return;
            }

            var dataArray = cpValue.Data.ToArray();
            strField.Value = this.CvtByteArray2Str(dataArray);
            //Determine it's fullf's string
            if (strField.Value == m_FullFString)
            {
                strField.Value = m_SpecialString;
            }
        }

        #endregion
    }
}
