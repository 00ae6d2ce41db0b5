/*
 * Maps a ValidationStatus to the icon shown next to it and builds a new BitmapImage from a
 * relative URI on every call. Ok and any value without its own case both give the check icon.
 */
using Bootstrapper.Shared.Enums;
using System.Windows.Media.Imaging;

namespace BootstrapperApp.Converters
{
    public class ValidationStatusToImageConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws if the bound value is null or is not a ValidationStatus.
            var validationStatus = (ValidationStatus)value;

            switch (validationStatus)
            {
                case ValidationStatus.Ok:
                    return new BitmapImage(new Uri(@"../Images/check.png", UriKind.Relative));
                case ValidationStatus.Warning:
                    return new BitmapImage(new Uri(@"../Images/check_warning.png", UriKind.Relative));
                case ValidationStatus.Error:
                    return new BitmapImage(new Uri(@"../Images/stop.png", UriKind.Relative));
                default:
                    return new BitmapImage(new Uri(@"../Images/check.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Converting back throws, so bindings that use this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
