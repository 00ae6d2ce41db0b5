using System;
using System.Globalization;
using System.Text;

namespace Pritatro.Common.CommonLib
{
    /// <summary>
    /// Conversions between codeplug data and what the program shows: hex text, ASCII bytes,
    /// big-endian numbers and frequencies counted in 5-unit steps.
    /// </summary>
    public class DataCvt
    {
        /// <summary>
        /// Two uppercase hex digits per byte, no separator: {0x0A, 0xBC} gives "0ABC".
        /// </summary>
        public string ConvertByteArrayToHexString(byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            var sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
            {
                sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads two hex digits per byte; callers pad an odd-length string with a leading "0".
        /// Odd length or a non-hex digit gives null and false.
        /// </summary>
        public bool ConvertHexStringToByteArray(string hex, out byte[] bytes)
        {
            bytes = null;
            if (hex == null || hex.Length % 2 != 0)
            {
                return false;
            }

            var result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result[i]))
                {
                    return false;
                }
            }

            bytes = result;
            return true;
        }

        public void ConvertStringToAsciiBytes(string text, out byte[] bytes)
        {
            bytes = Encoding.ASCII.GetBytes(text ?? string.Empty);
        }

        /// <summary>
        /// The codeplug holds a frequency as a count of 5 kHz steps (kiloHertz) or 5 Hz steps;
        /// the result is in MHz, the inverse of CPFreqConverter.Pack.
        /// </summary>
        public double FrequencyConvertFromCP2GUI(object cpValue, bool kiloHertz)
        {
            decimal steps = Convert.ToDecimal(cpValue, CultureInfo.InvariantCulture);
            decimal factor = kiloHertz ? 1000m : 1000000m;
            return (double)(steps * 5m / factor);
        }

        /// <summary>
        /// Writes the number big-endian into the whole of dest, which keeps its length: the last
        /// byte is the lowest, bytes past the eighth are filled with the sign.
        /// </summary>
        public void ConvertNum2ByteArray(object value, byte[] dest)
        {
            ulong number;
            bool negative = false;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.UInt64:
                case TypeCode.UInt32:
                case TypeCode.UInt16:
                case TypeCode.Byte:
                    number = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                    break;
                default:
                    long signed = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                    negative = signed < 0;
                    number = unchecked((ulong)signed);
                    break;
            }

            for (int i = 0; i < dest.Length; i++)
            {
                dest[dest.Length - 1 - i] = i < 8 ? (byte)(number >> (8 * i)) : (byte)(negative ? 0xFF : 0);
            }
        }

        /// <summary>
        /// Reads the bytes as a big-endian number (the last eight when there are more) and returns
        /// it as the given integral type, keeping its low bytes.
        /// </summary>
        public object ConvertByteArray2Num(byte[] data, Type type)
        {
            ulong number = 0;
            for (int i = Math.Max(0, data.Length - 8); i < data.Length; i++)
            {
                number = (number << 8) | data[i];
            }

            unchecked
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Boolean: return number != 0;
                    case TypeCode.Byte: return (byte)number;
                    case TypeCode.SByte: return (sbyte)number;
                    case TypeCode.Int16: return (short)number;
                    case TypeCode.UInt16: return (ushort)number;
                    case TypeCode.Int32: return (int)number;
                    case TypeCode.UInt32: return (uint)number;
                    case TypeCode.Int64: return (long)number;
                    case TypeCode.UInt64: return number;
                    default: return Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
