namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using ASK.Interface;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;

    /// <summary>
    /// simple 2-way converter that uses KeyType and its resource string
    /// </summary>
    public class KeyTypeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">The object</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns>
        /// Return string which is matched by KeyType
        /// </returns>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed KeyType; null makes this cast throw.
            return Enum2ResourceString.KeyTypeAndResouceConverter.GetResouce((KeyType)value);
        }

        /// <summary>
        /// Convert back function
        /// </summary>
        /// <param name="value">The value for the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value reaches the lookup as null.
            return Enum2ResourceString.KeyTypeAndResouceConverter.GetKeyType(value as string);
        }
    }
}
