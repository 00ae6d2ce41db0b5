/*
 * Converts a hex string field to a byte array on pack and back to a hex string on unpack;
 * subclasses also use the two helpers with their own lengths.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("DMR3DerivedKey", "DERIVEDKEY_DERIVEDKEY", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR)]
    public class HexStr2ByteArrayConverter : AbstractBLValueConverter
    {
        protected string CvtByteArray2Str(byte[] dataArray)
        {
            StringBuilder strBuiler = new StringBuilder();

            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.Length; i++)
                {
                    strBuiler.Append(dataArray[i].ToString("X2", CultureInfo.InvariantCulture.NumberFormat));
                }
            }
            // Leading zeros are trimmed, so {0x0A, 0xBC} gives "ABC", and an all-zero or empty
            // array gives an empty string.
            return (strBuiler.ToString().TrimStart(new char[] { '0' }));
        }

        protected byte[] CvtStr2ByteArray(string strValue,int length)
        {
            // The string is left-padded to length characters and read as length / 2 bytes: "ABC"
            // with length 4 becomes "0ABC" and then {0x0A, 0xBC}.
            strValue = CompileUtility.PadLeftWithZero(strValue, length);
            byte[] data = new byte[length/2];
            string byteStr;
            int index = 0;
            for (int i = 0; i < data.Length; i++)
            {
                byteStr = new string(new char[] { strValue[index], strValue[index + 1] });
                data[i] = Convert.ToByte(byteStr, 16);
                index += 2;
            }
            return data;
        }

        public override void Pack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            // MaxLength counts characters, so a field of 8 characters packs into 4 bytes.
            var data = CvtStr2ByteArray(strField.Value,strField.MaxLength);
            strField.CPValue = new ByteArrayValue() { Data = new MemoryStream(data) };
        }

        public override void UnPack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            var byteArrayValue = strField.CPValue as ByteArrayValue;
            // A device value that is not a ByteArrayValue unpacks as an empty string.
            if (byteArrayValue == null)
            {
                strField.Value = String.Empty;
                return;
            }
            var data = byteArrayValue.Data.ToArray();
            strField.Value = CvtByteArray2Str(data);
        }
    }
}
