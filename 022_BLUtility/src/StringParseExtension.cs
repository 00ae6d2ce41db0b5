using System;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;

namespace BL.Utility
{
    public static class StringParseExtension
    {
        /// <summary>
        /// The text read as a T (culture invariant: "1.5", "True"). Text that is no T throws,
        /// naming the field it came from when one is given.
        /// </summary>
        public static T TryParseEx<T>(this string value, string fieldName = null)
        {
            try
            {
                return (T)Convert.ChangeType(value?.Trim(), typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidValue,
                    string.Format(CultureInfo.InvariantCulture, "'{0}' is no {1} value{2}", value, typeof(T).Name,
                        fieldName == null ? string.Empty : " of " + fieldName), ex);
            }
        }

        /// <summary>
        /// A number read as a T (int, decimal ...), as tiering data and attributes give numbers.
        /// </summary>
        public static T TryParseEx<T>(this double value, string fieldName = null)
        {
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidValue,
                    string.Format(CultureInfo.InvariantCulture, "'{0}' is no {1} value{2}", value, typeof(T).Name,
                        fieldName == null ? string.Empty : " of " + fieldName), ex);
            }
        }
    }
}
