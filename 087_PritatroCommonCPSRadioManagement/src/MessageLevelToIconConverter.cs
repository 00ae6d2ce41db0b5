namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System.Windows.Data;

    using global::BL.Core.Interface;

    /// <summary>
    /// Converter to convert message level to icon path
    /// </summary>
    public class MessageLevelToIconConverter : IValueConverter
    {
        /// <summary>
        /// convert
        /// </summary>
        /// <param name="value">The object</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns>
        /// Return the icon path
        /// </returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed MessageLevel; null makes this cast throw.
            switch ((MessageLevel)value)
            {
                case MessageLevel.Error:
                    // These are pack URIs into the icons assembly, so renaming an image file or
                    // that assembly breaks the image without a compile error.
                    return "/Pritatro.CommonCPS.RadioManagement.Icons;component/notification_error.png";
                case MessageLevel.ErrorAsWarning:
                    return "/Pritatro.CommonCPS.RadioManagement.Icons;component/notification_errorAsWarning.png";
                case MessageLevel.Info:
                    return "/Pritatro.CommonCPS.RadioManagement.Icons;component/notification_information.png";
                case MessageLevel.Warning:
                    return "/Pritatro.CommonCPS.RadioManagement.Icons;component/notification_warning.png";
                default:
                    // Any other level gives null, so no icon is shown.
                    return null;
            }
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
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; nothing is written back to the source.
            return null;
        }
    }
}
