using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A special editor is specially defined for one particular screen
    /// </summary>
    public class RMSpecialEditor : RMFieldEditor
    {
        public RMSpecialEditor()
        {
            // Control IDs are set on Loaded, when the named child editors built from XAML are in
            // place.
            this.Loaded += RMSpecialEditor_Loaded;
        }

        void RMSpecialEditor_Loaded(object sender, RoutedEventArgs e)
        {
            SetControlID();
        }

        /// <summary>
        /// Set the contrl ID of this control and all of its dependency property. Only this type of editor need to do so.
        /// </summary>
        protected virtual void SetControlID()
        {
        }
    }

    /// <summary>
    /// MultiFieldsVisibilityConverter
    /// </summary>
    public class MultiFieldsVisibilityConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Converts values of different fields visible inot a vising suggesting.
        /// If all of them are invisible, return Visibility.Collapsed, otherwise return Visibility.Visible 
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Every value must be an IFieldEdit whose IsVisible is false for the count to match. A
            // non-IFieldEdit value, such as an unset binding, keeps the group visible. With no
            // values at all both counts are zero and the result is Collapsed.
            bool allInvisible = (from v in values
                                 where v is IFieldEdit && (v as IFieldEdit).IsVisible == false
                                 select v).Count() == values.Count();

            // Example: three fields with visibilities false, false, true give 2 against 3, so the
            // group stays Visible.
            return allInvisible ? Visibility.Collapsed : Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
