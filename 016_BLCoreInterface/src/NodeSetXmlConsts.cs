/*
 * Two tables of string constants: ElementBasicType names field kinds, and ElementAttri names
 * element attributes.
 */
namespace BL.Core.Interface
{
    public static class ElementBasicType
    {
        /// <summary>
        /// BoolField, BinaryField, ListField, IntegerField and DecimalField match the field
        /// interface names without their leading I.
        /// </summary>
        public const string BoolField = "BoolField";
        public const string BinaryField = "BinaryField";
        public const string ListField = "ListField";
        public const string StringField = "StringField";
        public const string RangeField = "RangeField";
        public const string IntegerField = "IntegerField";
        public const string DecimalField = "DecimalField";
        public const string ReferField = "ReferField";
    }

    public static class ElementAttri
    {
        public const string VALUE = "Value";
        public const string STRVALUE = "StrValue";
        /// <summary>
        /// The value is the IField property name StrValueCultureInsensitive, not the constant's
        /// name.
        /// </summary>
        public const string STRVALUEProperty = "StrValueCultureInsensitive";
        public const string CPVALUE = "CPValue";


        /// <summary>
        /// Several values equal member names on INode, IField and IListField (FullName, Children,
        /// CPValue, ValidChoices, ValueChoiceMap, AllChoices). Renaming those members does not
        /// change these strings.
        /// </summary>
        public const string NodeFullName = "FullName";
        public const string CHILDREN = "Children";
        public const string CHOICES = "ValidChoices";
        public const string VALUE_CHOICE_MAP = "ValueChoiceMap";
        public const string PREPENDLIST = "PrependList";
        public const string ABSINDEX = "AbsIndex";
        public const string AllCHOICES = "AllChoices";
        public const string REGEXP = "RegExp";

        public const string CurReferSetType = "CurReferSetType";
        public const string SELRECORD = "SelRecord";

        public const string TOTALNUM = "TotalNum";
    }
}
