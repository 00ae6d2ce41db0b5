using System;
using System.Collections;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Sorts the cells of a numeric field by the field's value. Cells that hold no numeric field
    /// sort before those that do.
    /// </summary>
    public class RangeFieldComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            var left = x as INumericEdit;
            var right = y as INumericEdit;
            if (left == null || right == null)
            {
                return (left == null ? 0 : 1) - (right == null ? 0 : 1);
            }
            return left.Value.CompareTo(right.Value);
        }
    }

    /// <summary>
    /// Sorts the cells of a text field by the number the text reads as. Text that is no number
    /// sorts before numbers, and two such texts compare as text.
    /// </summary>
    public class DecimalComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            string leftText = (x as IStringEdit)?.Text;
            string rightText = (y as IStringEdit)?.Text;
            bool leftIsNumber = decimal.TryParse(leftText, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal left);
            bool rightIsNumber = decimal.TryParse(rightText, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal right);
            if (leftIsNumber && rightIsNumber)
            {
                return left.CompareTo(right);
            }
            if (leftIsNumber != rightIsNumber)
            {
                return leftIsNumber ? 1 : -1;
            }
            return string.Compare(leftText, rightText, StringComparison.CurrentCulture);
        }
    }
}
