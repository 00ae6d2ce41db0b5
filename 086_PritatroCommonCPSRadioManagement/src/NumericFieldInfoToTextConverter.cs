/*
 * Builds the tooltip text for a numeric field from a multi-binding. A custom tooltip on the range
 * field wins; otherwise the allowed ranges are listed one per line, followed by the step. The
 * converter parameter picks the number base for the range limits: none gives decimal, "Hex" gives
 * hexadecimal, and any other value gives octal. Conversion back throws NotImplementedException.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows.Data;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// NumericFieldInfo To Text Converter Class
    /// </summary>
    public class NumericFieldInfoToTextConverter : IMultiValueConverter
    {
        /// <summary>
        ///     Convert method implementation
        /// </summary>
        /// <param name="values">value array containing the data field information</param>
        /// <param name="targetType">Data Type of the Binding argument</param>
        /// <param name="parameter">parameter class instance</param>
        /// <param name="culture">CultureInfo instance</param>
        /// <returns>returns tooltip of the field</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            RangeField info = values[2] as RangeField;
            // values[2] is only used for its custom tooltip; when that is non-empty, the ranges
            // and step in values[0] and values[1] are ignored.
            if (info != null && !string.IsNullOrEmpty(info.GetCustomToolTip()))
            {
                return info.GetCustomToolTip();
            }

            // Each inner array is one range, read as [low, high], so each must hold at least two
            // elements or indexing value[1] throws.
            decimal[][] range = values[0] as decimal[][];
            if (range == null)
            {
                // With no range array there is no header and no step line, only an empty tooltip.
                return string.Empty;
            }

            // The text is the ranges header, then one line per range, then the step header and
            // step, e.g. header, "0 ~ 10", "15", step header, "5".
            StringBuilder sb = new StringBuilder(Resources.RMC_Tip_Ranges);
            foreach (decimal[] value in range)
            {
                sb.AppendLine();

                if (parameter == null)
                {
                    // A range whose limits are equal, such as [15, 15], is shown as the single
                    // number "15" instead of "15 ~ 15".
                    if (value[0] == value[1])
                    {
                        sb.Append(value[0]);
                    }
                    else
                    {
                        sb.Append(string.Format(CultureInfo.CurrentCulture, "{0} ~ {1}", value[0], value[1]));
                    }
                }
                else
                {
                    // The parameter is compared through ToString, so only the exact text "Hex"
                    // selects hexadecimal.
                    if (parameter.ToString() == "Hex")
                    {
                        if (value[0] == value[1])
                        {
                            // Limits are converted to Int64 before formatting, so a limit of 255
                            // shows as "FF".
                            sb.Append(string.Format(CultureInfo.CurrentCulture, "{0}", System.Convert.ToInt64(value[0]).ToString("X", CultureInfo.CurrentCulture)));
                        }
                        else
                        {
                            sb.Append(string.Format(CultureInfo.CurrentCulture, "{0} ~ {1}", System.Convert.ToInt64(value[0]).ToString("X", CultureInfo.CurrentCulture), System.Convert.ToInt64(value[1]).ToString("X", CultureInfo.CurrentCulture)));
                        }
                    }
                    else // Oct value if parameter is not Hex
                    {
                        // Octal is the fallback for any non-null parameter other than "Hex", so a
                        // limit of 8 shows as "10".
                        if (value[0] == value[1])
                        {
                            sb.Append(string.Format(CultureInfo.CurrentCulture, "{0}", System.Convert.ToString(System.Convert.ToInt64(value[0]), 8)));
                        }
                        else
                        {
                            sb.Append(string.Format(CultureInfo.CurrentCulture, "{0} ~ {1}", System.Convert.ToString(System.Convert.ToInt64(value[0]), 8), System.Convert.ToString(System.Convert.ToInt64(value[1]), 8)));
                        }
                    }
                }
            }

            sb.AppendLine();
            // AppendLine puts the step on its own line after the header.
            sb.AppendLine(Resources.RMC_Tip_Step);
            // values[1] is appended as an object, so a null step leaves the line after the step
            // header empty.
            sb.Append(values[1]);

            return sb.ToString();
        }

        /// <summary>
        ///     ConvertBack method implementation
        /// </summary>
        /// <param name="value">Value of the Text Field</param>
        /// <param name="targetTypes">Target type of the value</param>
        /// <param name="parameter">Converter Parameter</param>
        /// <param name="culture">CultureInfo instance</param>
        /// <returns>Throws not Implemented Exception</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
