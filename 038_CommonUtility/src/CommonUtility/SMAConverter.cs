using System;
using Pritatro.Common.LegacyCustomException;

namespace CommonUtility
{
    public class SMAConverter
    {
        /// <summary>
        /// Quarter number 0 maps to this date, and each step adds three months. For example, 4 maps
        /// to 2019-12-31.
        /// </summary>
        private readonly DateTime _initialSmaDate = new DateTime(2018, 12, 31);

        private const byte MonthsInQuarter = 3;
        private const int MonthsInYear = 12;

        /// <summary>
        /// Convert SMA number to DateTime
        /// </summary>
        /// <param name="smaNumber"></param>
        /// <returns></returns>
        public DateTime ConvertNumberToDateTime(byte smaNumber)
        {
            // AddMonths clamps to the end of the month, so day 31 becomes 30 in June and
            // September. For example, 2 maps to 2019-06-30.
            int quoterOffset = smaNumber * MonthsInQuarter;

            return _initialSmaDate.AddMonths(quoterOffset);
        }
        /// <summary>
        /// Convert SMA DateTime to number
        /// </summary>
        /// <param name="smaDate"></param>
        /// <returns></returns>
        public byte ConvertDateTimeToNumber(DateTime smaDate)
        {
            int yearDifeerence = smaDate.Year - _initialSmaDate.Year;
            // Integer division rounds toward zero and the day is ignored. For example, 2019-06-30
            // gives (6-12+12)/3 = 2, and 2019-05-01 gives 5/3 = 1. Dates before December 2018 give
            // a negative value, or -1/3, which rounds to 0.
            int number = (smaDate.Month - _initialSmaDate.Month + yearDifeerence * MonthsInYear) / MonthsInQuarter;

            if (number < 0 || number > 255)
            {
                throw new LegacyCommonException(CommonErrorCode.SMADateOutOfRange, $"Given date {smaDate} is out of range.");
            }

            return (byte)number;
        }

        /// <summary>
        /// Convert SMA number to DateTime and format to string
        /// </summary>
        /// <param name="smaNumber"></param>
        /// <param name="dateFormat"></param>
        /// <returns></returns>
        public string ConvertNumberToDateTimeString(byte smaNumber, string dateFormat = "d", System.Globalization.CultureInfo culture = null)
        {
            var date = ConvertNumberToDateTime(smaNumber);

            // The empty-format path defaults to en-US. An explicit format uses the given culture,
            // or the invariant culture when none is given.
            if (String.IsNullOrWhiteSpace(dateFormat))
            {
                return date.ToString("d", culture ?? new System.Globalization.CultureInfo("en-US"));
            }

            return date.ToString(dateFormat, culture ?? System.Globalization.CultureInfo.InvariantCulture);
        }

        public byte ConvertDateTimeStringToByte(string releaseDate, string dateFormat = "d", System.Globalization.CultureInfo culture = null)
        {
            // A null culture falls back to the current culture. Any text that does not match the
            // format throws FormatException.
            var date = DateTime.ParseExact(releaseDate, dateFormat, culture);
            return this.ConvertDateTimeToNumber(date);
        }
    }
}
