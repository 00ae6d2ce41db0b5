using System;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Converts a color to a color component value determined by the parameter provided.
    /// </summary>
    [ValueConversion(typeof(Color), typeof(int), ParameterType=typeof(string))]
    public class ColorComponentConverter : IValueConverter
    {

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use. For this converter it indicates the component that gets returned. Available values are A, R, G, B.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string param = "";
            if (parameter != null)
                param = parameter.ToString().ToUpper();

            // A null color shows as 0 in every channel.
            if (value == null) return 0;

            Color c;
            // A boxed Color? arrives as a plain boxed Color, so both paths unbox the same way.
            if (value is Color?)
                c = ((Color?)value).Value;
            else
                c = (Color)value;
            
            // The parameter is upper-cased, so "a" and "A" both select alpha; any value other than
            // A, G or B gives red.
            if (param == "A")
                return c.A;
            else if (param == "G")
                return c.G;
            else if (param == "B")
                return c.B;

            return c.R;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new System.NotSupportedException("ConvertBack not supported by this converter.");
        }
    }
}
