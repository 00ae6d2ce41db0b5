using System;
using System.Globalization;

namespace ASTRO.Utility
{
    /// <summary>
    /// Turns the date/time values of the entity model into the text the document's string fields
    /// hold and back. The text is the invariant "G" form, the one the ASTRO converters and special
    /// logic write, so it does not depend on the machine's locale.
    /// </summary>
    public static class DateTimeConvert
    {
        public static string DataTime2String(DateTime value)
        {
            return value.ToString("G", CultureInfo.InvariantCulture);
        }

        public static bool TryParse_String2DateTime(string value, out DateTime result)
        {
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
        }
    }
}
