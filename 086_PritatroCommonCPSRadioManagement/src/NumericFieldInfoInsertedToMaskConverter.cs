namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// NumericFieldInfo InsertedToMask Converter Class
    /// </summary>
    public class NumericFieldInfoInsertedToMaskConverter : IMultiValueConverter
    {
        /// <summary>
        ///     Convert method implementation
        /// </summary>
        /// <param name="values">Value array containing the data field information</param>
        /// <param name="targetType">Data Type of the Binding argument</param>
        /// <param name="parameter">parameter class instance</param>
        /// <param name="culture">CultureInfo instance</param>
        /// <returns>returns default mask string</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the RMNumericInput and values[1] is the mask. A non-string mask falls
            // back to "{number}".
            string str = values[1] as string;

            if (str == null)
            {
                str = "{number}";
            }
            else
            {
                // When a custom mask is given, the input's ValueConstraint is replaced on every
                // conversion. The new constraint has only a minimum of double.MinValue, and
                // values[0] must be an RMNumericInput for the cast.
                RMNumericInput track = (RMNumericInput)values[0];
                track.ValueConstraint = new Infragistics.Controls.Editors.ValueConstraint();
                track.ValueConstraint.MinInclusive = double.MinValue;
            }

            return str;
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
