/*
 * Holds shared date and time building blocks: the Unix epoch at UTC midnight, a culture name,
 * separators, and .NET format strings. "D" and "d" are the standard long and short date patterns.
 * The others are case-sensitive custom specifiers, so "MM" means month while "mm" means minute.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    public static class DateTimeConstants
    {
        public static readonly DateTime EpochZeroDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static readonly string CultureName_Chinese = "zh-CN";

        public static readonly string DateTimeSeparator_Slash = "/";
        public static readonly string TimeSeparator_Colon = ":";

        public static readonly string LongDatePattern = "D";
        public static readonly string ShortDatePattern = "d";
        public static readonly string LastTwoDigitsYearWithLeadZero = "yy";
        public static readonly string MonthWithLeadZero = "MM";
        public static readonly string DayWithLeadZero = "dd";

        public static readonly string HourWithLeadZero_TwentyFourHourFormat = "HH";
        public static readonly string MinuteWithLeadZero            = "mm";
    }
}
