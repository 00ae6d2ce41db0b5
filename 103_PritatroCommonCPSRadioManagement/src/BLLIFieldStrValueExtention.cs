/*
 * Turns a business-layer field into display text. StrValue tests the field against the known field
 * interfaces in a fixed order (string, decimal, integer, list, bool, reference, binary) and hands
 * the first match to a private GetStrValue overload. Decimal, integer, list and bool values are
 * formatted with the current culture. A field matching none of them falls back to
 * GetFieldValue().ToString(). A null field, a non-field node, and a null string, list, reference,
 * binary or fallback value all give an empty string rather than null.
 */
using System.Globalization;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public static class BLLIFieldStrValueExtention
    {
        private static string GetStrValue(IStrField strField)
        {
            var str = strField.Value;
            return str != null ? str : string.Empty;
        }

        private static string GetStrValue(CultureInfo culture, IDecimalField decimalField)
        {
            return decimalField.Value.ToString(culture);
        }

        private static string GetStrValue(CultureInfo culture, IIntegerField integerField)
        {
            return integerField.Value.ToString(culture);
        }

        private static string GetStrValue(CultureInfo culture, IListField listField)
        {
            var str = listField.Value;
            // A list value is formatted through its own culture-aware ToString, not through the
            // plain one.
            return str != null ? str.ToString(culture) : string.Empty;
        }

        private static string GetStrValue(CultureInfo culture, IBoolField boolField)
        {
            return boolField.Value.ToString(culture);
        }

        private static string GetStrValue(IRefField refField)
        {
            // A reference whose current value is an invalid index shows the key of the "no valid
            // selection" constant instead of its stored value.
            var value = refField.IsCurValueIsInvalidIndex ? BlElementsConst.NoValidSelection.Key : refField.Value;
            return value ?? string.Empty;
        }

        #region binary
        private static string GetStrValue(IBinaryField binaryField)
        {
            var bin = binaryField.BinValue;
            return bin != null ? bin.ToString() : string.Empty;
        }

        #endregion

        /// <summary>
        /// A node that is no field (a record or record set) gives an empty string.
        /// </summary>
        public static string StrValue(this INode node)
        {
            // The as cast yields null for any node that is not a field, and the IField overload
            // turns that null into an empty string.
            return (node as IField).StrValue();
        }

        public static string StrValue(this IField field)
        {
            if (field == null)
            {
                return string.Empty;
            }

            // Read once here, so every culture-aware branch below formats with the same culture.
            var currentCulture = CultureInfo.CurrentCulture;
            {
                // If one field object implements several of these interfaces, the first match in
                // this sequence decides how it is shown.
                var strField = field as IStrField;
                if (strField != null)
                {
                    return GetStrValue(strField);
                }
            }
            {
                var decimalField = field as IDecimalField;
                if (decimalField != null)
                {
                    return GetStrValue(currentCulture, decimalField);
                }
            }
            {
                var integerField = field as IIntegerField;
                if (integerField != null)
                {
                    return GetStrValue(currentCulture, integerField);
                }
            }
            {
                var listField = field as IListField;
                if (listField != null)
                {
                    return GetStrValue(currentCulture, listField);
                }
            }
            {
                var boolField = field as IBoolField;
                if (boolField != null)
                {
                    return GetStrValue(currentCulture, boolField);
                }
            }
            {
                var refField = field as IRefField;
                if (refField != null)
                {
                    return GetStrValue(refField);
                }
            }
            {
                var binaryField = field as IBinaryField;
                if (binaryField != null)
                {
                    return GetStrValue(binaryField);
                }
            }

            // Used only when no typed branch matched.
            object strValue = field.GetFieldValue();
            return strValue != null ? strValue.ToString() : string.Empty;
        }
    }
}
