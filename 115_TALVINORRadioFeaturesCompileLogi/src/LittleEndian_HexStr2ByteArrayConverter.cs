/*
 * Converts a hex string field to and from a byte array stored with the lowest-order byte first.
 * Pack passes the text to CompileUtility.PadLeftWithZero with the field's MaxLength, cuts the
 * result into two-digit pairs and fills the buffer from its end, so the rightmost pair lands at
 * index 0. UnPack reverses the bytes back into hex text. A marker character on the display side
 * stands for the all-F pattern in both directions, so the user never has to type forty F digits.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Globalization;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("LinkEstablishment", "MTST_MTSTHMACAUTHKY", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Torlalio_Blur)]
    public class LittleEndian_HexStr2ByteArrayConverter : AbstractBLValueConverter
    {
        #region Vars
        /// <summary>
        /// Forty F digits. Pack writes this pattern when the display holds the marker, and UnPack
        /// shows the marker when the bytes decode to exactly this text, which takes 20 bytes of
        /// 0xFF.
        /// </summary>
        private string m_FullFString = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
        private string m_SpecialString = "∅";
        #endregion Vars

        #region Methods (4)

        // Private Methods (2) 

        private string CvtByteArray2Str(byte[] dataArray)
        {
            // A null array yields an empty string.
            StringBuilder result = new StringBuilder();

            if (dataArray != null)
            {
                //According to design, big endian format should be converted to byte array.
                for (int idx = 0; idx < dataArray.Length; idx++)
                {
                    // Inserting each byte's two digits at the front reverses the byte order, so
                    // bytes {0x34, 0x12} give "1234".
                    result.Insert(0, dataArray[idx].ToString("X2", NumberFormatInfo.InvariantInfo));
                }
            }

            // Leading zeros are stripped, so {0x05, 0x00} gives "5", and an all-zero array gives
            // an empty string.
            return result.ToString().TrimStart(new Char[] { '0' });
        }

        private byte[] CvtStr2ByteArray(string strValue, int length)
        {
            string strNew = CompileUtility.PadLeftWithZero(strValue, length);
            // The buffer holds length / 2 bytes, so only the first 2 × (length / 2) characters of
            // the padded text are read.
            byte[] buff = new byte[length / 2];
            string strHex;
            // i walks the buffer from its end while j walks the text from its start: "1234" with
            // length 4 gives buff[1] = 0x12 and buff[0] = 0x34.
            for (int i = buff.Length - 1, j = 0; i >= 0; i--)
            {
                strHex = new string(new Char[] { strNew[j], strNew[j + 1] });
                // Convert.ToByte throws a FormatException on a pair that is not hex.
                buff[i] = Convert.ToByte(strHex, 16);
                j += 2;
            }
            return buff;
        }

        // Public Methods (2) 

        public override void Pack(IField dlField)
        {
            IStrField rowField = ConvertTo<IStrField>(dlField);
            byte[] tmp;
            // The marker is swapped for the all-F string before conversion.
            if (rowField.Value == m_SpecialString)
            {
                tmp = CvtStr2ByteArray(m_FullFString, rowField.MaxLength);
            }
            else
            {
                tmp = CvtStr2ByteArray(rowField.Value, rowField.MaxLength);
            }
            rowField.CPValue = new ByteArrayValue() { Data = new MemoryStream(tmp) };
        }

        public override void UnPack(IField dlField)
        {
            IStrField rowField = ConvertTo<IStrField>(dlField);
            ByteArrayValue cpValue = rowField.CPValue as ByteArrayValue;
            // A missing stored value, or one that is not a ByteArrayValue, is shown as an empty
            // string.
            if (cpValue == null)
            {
                rowField.Value = string.Empty;
            }
            else
            {
                byte[] tmp = cpValue.Data.ToArray();
                rowField.Value = CvtByteArray2Str(tmp);
                if(rowField.Value == m_FullFString)
                {
                    rowField.Value = m_SpecialString;
                }
            }
        }
        #endregion Methods
    }
}
