/*
 * A WPF converter that decides whether a wizard navigation button shows on the current page. The
 * bound value is the PageId and the converter parameter is the Button.
 */
using System.Windows;

namespace BootstrapperApp.Converters
{
    public class PageToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // These direct casts throw if the binding passes null or any other type than a PageId
            // value and a Button parameter.
            var currentPage = (Model.PageId)value;
            var nextPage = (Model.Button)parameter;
            // For example, Welcome and Installation hide only Back, and Finish hides Back and
            // Cancel but leaves Next. Any other page shows all three buttons.
            switch (currentPage)
            {
                case BootstrapperApp.Model.PageId.Welcome:
                case BootstrapperApp.Model.PageId.Installation:
                    switch (nextPage)
                    {
                        case BootstrapperApp.Model.Button.Back:
                            return Visibility.Collapsed;
                        default:
                            return Visibility.Visible;
                    }
                case BootstrapperApp.Model.PageId.Finish:
                    switch (nextPage)
                    {
                        case BootstrapperApp.Model.Button.Back:
                        case BootstrapperApp.Model.Button.Cancel:
                            return Visibility.Collapsed;
                        default:
                            return Visibility.Visible;
                    }
                default:
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// Binding back is not supported, so bindings that use this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
