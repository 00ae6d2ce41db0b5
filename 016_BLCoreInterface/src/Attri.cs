/*
 * String constants used as keys. Many equal member names of INode and IField (Valid, Applicable,
 * Visible, Editable) or of the numeric field interfaces (Min, Max, Step, RangeSection). Several
 * values differ from their constant's name, so code that matches on the value must use the value:
 * VALID_AllInOne is "ValidAll", RECORDSET is "RecSet".
 */
namespace BL.Core.Interface
{
    public static class Attri
    {
        public const string APPLICABLE = "Applicable";
        public const string EDITABLE = "Editable";
        public const string VALID = "Valid";
        public const string VALID_AllInOne = "ValidAll";
        public const string DEFAULT = "Default";
        public const string PassiveValueSetter = "PassiveValueSetter";
        public const string ActiveValueSetter = "ActiveValueSetter";
        public const string VISIBLE = "Visible";
        public const string VALID_ITEMVALUE = "Valid_ItemValue";
        /// <summary>
        /// The value matches the IField member ConPreCheck4SetValue rather than this constant's
        /// name; WeakTypeStaticTieredOut's value likewise matches ConWeakTypeTieredOut without the
        /// leading Con.
        /// </summary>
        public const string PreCheckValue = "PreCheck4SetValue";
        public const string ValueConvertBack = "ValueConverterToSetValue";
        public const string ValueMask = "ValueMask";
        /// <summary>
        /// The value is "NewTopSetExtesion", not the constant's name, so lookups must use it as
        /// written.
        /// </summary>
        public const string NewTopRecordExtension = "NewTopSetExtesion";
        public const string NewFixup_TopRecordExtension = "NewFixupTopRecordExtension";
        public const string NewFixup_TopSetExtension = "NewFixupTopSetExtension";
        public const string PackPBAUsed = "PackPBAUsed";
        public const string WeakTypeStaticTieredOut = "WeakTypeTieredOut";

        public const string MAXLENGTH="MaxLength";
	    public const string MIN="Min";
	    public const string MAX="Max";
        public const string STEP = "Step";
        public const string EXCLUDE = "Exclude";
        public const string RANGESECTION = "RangeSection";
        public const string VALID_RECORD = "Valid_Record";
        public const string VALID_PREPEND_VALUE = "Valid_PrependValue";
        public const string REFER_SETTYPE_LIST = "RefeSetTypeList";
        public const string MINNUM = "MinNum";
        public const string MAXNUM = "MaxNum";
        public const string MOVEUP = "MoveUp";
        public const string MOVEDOWN = "MoveDown";
        public const string ADDPRECHECKTYPE = "AddPrecheckByType";
        public const string ADDPRECHECK = "AddPrecheck";
        public const string DELPRECHECK = "DelPrecheck";
        public const string DELPRECHECK_MUL = "DelMulPrecheck";
        public const string RECORDSET = "RecSet";
        public const string RECORD = "Record";
        /// <summary>
        /// Same value as DefaultSets.ConfigurationsNode, so both constants name one string.
        /// </summary>
        public const string CONFIGURATION = "Configs";
        public const string Field = "Field";
    }
}
