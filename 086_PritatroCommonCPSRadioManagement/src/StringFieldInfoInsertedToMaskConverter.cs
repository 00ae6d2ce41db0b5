namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// StringFieldInfo InsertedToMask Converter Class
    /// </summary>
    public class StringFieldInfoInsertedToMaskConverter : IMultiValueConverter
    {
        /// <summary>
        /// Matches a whole "{char:N:body}" mask. Group 1 is the count and group 2 is the body.
        /// Group 2 is greedy, so it can run past the first closing brace.
        /// </summary>
        private static readonly Regex regex = new Regex(@"^{char:(\d+):(.+)}$");

        /// <summary>
        ///     Convert method implementation
        /// </summary>
        /// <param name="values">Value of the Text Field</param>
        /// <param name="targetType">Type of the Text Field</param>
        /// <param name="parameter">parameter class instance</param>
        /// <param name="culture">CultureInfo instance</param>
        /// <returns>Input value is returned</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the mask text and values[1] is the field size. A non-string values[0]
            // makes this cast throw.
            string str = (string)values[0];

            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // The size binding has not resolved yet, so the mask is returned as given.
            if (values[1] == System.Windows.DependencyProperty.UnsetValue)
            {
                return str;
            }

            int size = (int)values[1];

            // A size of 0 keeps the count already written in the mask.
            if (size == 0)
            {
                return str;
            }

            // Trimming lets the ^ and $ anchors match padded text. The trimmed text is also what
            // comes back when nothing matches.
            str = str.Trim();
            Match m = regex.Match(str);
            // For "{char:1:[A-Z]}:{hex:00|FF}", group 2 is "[A-Z]}:{hex:00|FF", which is why "}:{"
            // is checked. For "{char:8:[A-Z]}" with size 16, the result is "{char:16:[A-Z]}".
            if (m.Success && (!(m.Groups[2].Value.Contains("}:{"))))
            {
                // When m.Groups[2].Value.Contains("}:{") is true, this is an OR format ASCII like this: {char:1:[A-Z,a-z,\-,\+,\d]}:{hex:00|FF}. 
                // Not need to do any thing
                return string.Format(CultureInfo.CurrentCulture, "{{char:{0}:{1}}}", size, m.Groups[2].Value);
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
