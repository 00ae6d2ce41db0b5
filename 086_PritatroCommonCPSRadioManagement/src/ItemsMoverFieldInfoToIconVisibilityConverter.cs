namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Items Mover Field Info To Icon Visibility Converter Class
    /// </summary>
    internal class ItemsMoverFieldInfoToIconVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        ///     Convert method implementation
        /// </summary>
        /// <param name="values">value array containing the availableListFieldItem name and listFieldItem</param>
        /// <param name="targetType">Data Type of the Binding argument</param>
        /// <param name="parameter">parameter class instance</param>
        /// <param name="culture">CultureInfo instance</param>
        /// <returns>returns visibility value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The icon shows only when the item's Name equals values[0] exactly, ordinal and
            // case-sensitive. A non-string values[0] counts as null, so a null item with no name
            // also shows Visible.
            string str = values[0] as string;
            ListFieldItem listFieldItem = values[1] as ListFieldItem;
            string name = (listFieldItem == null) ? null : listFieldItem.Name;
            return (string.Equals(name, str, StringComparison.Ordinal) ? Visibility.Visible : Visibility.Hidden);
        }

        /// <summary>
        ///     ConvertBack method implementation
        /// </summary>
        /// <param name="value">Value of the Text Field</param>
        /// <param name="targetTypes">Target type of the value</param>
        /// <param name="parameter">parameter value</param>
        /// <param name="culture">CultureInfo instance</param>
        /// <returns>Throws not Implemented Exception</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
