using System;
using System.Globalization;

namespace BL.Utility.Interface.Strategy
{
    /// <summary>
    /// Reads a number written in one scale (hex "1F" or "0x1F", octal "17", decimal in the user's
    /// culture) and gives it as decimal text, the way the data mining editor stores values. Text
    /// that does not read as such a number is given back as it is.
    /// </summary>
    public static class NumberScaleExtension
    {
        public static string ParseHex(this string value)
        {
            return Parse(value, v => Convert.ToInt32(v, 16).ToString(CultureInfo.CurrentCulture));
        }

        public static string ParseOct(this string value)
        {
            return Parse(value, v => Convert.ToInt32(v, 8).ToString(CultureInfo.CurrentCulture));
        }

        public static string ParseDecimal(this string value)
        {
            return Parse(value, v => decimal.Parse(v, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
        }

        private static string Parse(string value, Func<string, string> parse)
        {
            try
            {
                return string.IsNullOrEmpty(value) ? value : parse(value);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (OverflowException)
            {
                return value;
            }
            catch (ArgumentException)
            {
                return value;
            }
        }
    }
}
