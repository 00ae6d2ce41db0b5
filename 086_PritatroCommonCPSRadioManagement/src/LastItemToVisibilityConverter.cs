namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converter used to conver last pair value to hide its arrow
    /// </summary>
    internal class LastItemToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// List to count items
        /// </summary>
        private IList<KeyValuePair<string, string>> source;

        /// <summary>
        /// Counter used to hide arrow
        /// </summary>
        private int counter;

        /// <summary>
        /// Convert Method
        /// </summary>
        /// <param name="value">@param name="value"></param>
        /// <param name="targetType">@param name="targetType"></param>
        /// <param name="parameter">@param name="parameter"></param>
        /// <param name="culture">@param name="culture"></param>
        /// <returns>returns the object with visibility</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is stateful. The first call captures the list, and every call counts
            // one item, in order; on later calls the value is ignored. With 3 items, calls 1 and 2
            // return Visible and call 3 returns Hidden and resets.
            if (this.source == null)
            {
                this.source = value as IList<KeyValuePair<string, string>>;
                // An empty list or a non-list value returns Hidden and leaves the state reset for
                // the next list.
                if (this.source == null || this.source.Count == 0)
                {
                    this.source = null;
                    this.counter = 0;
                    return Visibility.Hidden;
                }
            }

            this.counter++;

            var last = this.counter == this.source.Count;

            if (last)
            {
                // Resetting here lets the same converter instance serve the next list from a clean
                // start.
                this.source = null;
                this.counter = 0;
                return Visibility.Hidden;
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// Convert back method
        /// </summary>
        /// <param name="value">@param name="value"></param>
        /// <param name="targetType">@param name="targetType"></param>
        /// <param name="parameter">@param name="parameter"></param>
        /// <param name="culture">@param name="culture"></param>
        /// <returns>returns value of type object</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
