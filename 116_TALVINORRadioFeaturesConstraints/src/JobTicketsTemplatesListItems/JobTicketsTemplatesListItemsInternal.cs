/*
 * Ties the editability, limits and checks of a job-ticket template item's fields to its item-type
 * sibling. An option-list item may edit its option list but not its fixed length or original text,
 * while other types do the reverse. A numeric item caps fixed length at 15 and requires its text
 * to parse as an unsigned 64-bit integer, while other types keep text within the fixed-length
 * sibling. The original text's maximum length follows the fixed-length value, and the passive
 * setter resets text that no longer fits.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.JobTicketsTemplatesListItems
{
    [ConstraintSettingClass("JobTicketsTemplatesListItems", ConstraintLevel.InternalConstraint)]
    public static class JobTicketsTemplatesListItemsInternal
    {
        private const string TEMPLATE_LIST_ITEM_TAG = "JTTDLL_ITEMTAG";
        private const string TEMPLATE_LIST_ITEM_OPTIONS = "JTTDLL_OPTIONLISTIT";
        private const string TEMPLATE_LIST_ITEM_TYPE = "JTTDLL_TEMPALTEITEMTYPE";
        private const string TEMPLATE_LIST_ITEM_FIXED_LENGTH = "JTTDLL_ITEMLENGTHFORTEXT";
        private const string TEMPLATE_LIST_ITEM_VALUE = "JTTDLL_ORIGINALTEXT";
        /// <summary>
        /// Fifteen digits at most, e.g. 999999999999999, stays well below UInt64's maximum of
        /// 18446744073709551615, so digit-only text within this length always parses.
        /// </summary>
        private const int NUMERIC_TEMPLATE_FIXED_LENGTH = 15;

        [HostNode("PreCheck4SetValue", TEMPLATE_LIST_ITEM_TAG)]
        public static bool Tag_PreCheck(INode self, String value)
        {
            // Null, empty and whitespace-only tags are all refused with a transient error.
            if (String.IsNullOrWhiteSpace(value))
            {
                // items may not be empty.
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.CONSTRAINT_ERROR_JTTDLL_ItemTag_Not_Empty);

                return false;
            }

            return true;
        }

        [HostNode("Editable", TEMPLATE_LIST_ITEM_OPTIONS)]
        public static Boolean OptionList_Editable(INode self)
        {
            // Only the OPTION_LIST type unlocks the option list; every other type, including
            // numeric, keeps it read-only.
            var templateListItemType = self.GetSiblingNotNull<IListField>(TEMPLATE_LIST_ITEM_TYPE).Value;

            if (templateListItemType == JTTDLL_TEMPALTEITEMTYPE_Lov.OPTION_LIST.Key)
            {
                return true;
            }

            return false;
        }

        [HostNode("Valid_PrependValue", TEMPLATE_LIST_ITEM_OPTIONS)]
        public static bool OptionList_None_valid(INode self, String itemValue)
        {
            var templateListItemTypeField = self.GetSiblingNotNull<IListField>(TEMPLATE_LIST_ITEM_TYPE);
            // NONE is refused only together with the OPTION_LIST type; for any other type, or any
            // other option, the value passes.
            if ((itemValue == JTTDLL_OPTIONLISTIT_Lov.NONE.Key)
            && (templateListItemTypeField.Value == JTTDLL_TEMPALTEITEMTYPE_Lov.OPTION_LIST.Key))
            {
                // The ONLY option 'NONE' is not available for optionist.
                self.SendInvalidError(CPSErrorCodes.CONSTRAINT_ERROR_JTTDLL_OptionsList_Only_None);

                return false;
            }

            return true;
        }

        [HostNode("Editable", TEMPLATE_LIST_ITEM_FIXED_LENGTH)]
        [HostNode("Editable", TEMPLATE_LIST_ITEM_VALUE)]
        public static Boolean Length_Editable(INode self)
        {
            var templateListItemType = self.GetSiblingNotNull<IListField>(TEMPLATE_LIST_ITEM_TYPE).Value;

            // Locked only for option-list items, the inverse of OptionList_Editable.
            if (templateListItemType == JTTDLL_TEMPALTEITEMTYPE_Lov.OPTION_LIST.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("Max", TEMPLATE_LIST_ITEM_FIXED_LENGTH)]
        public static int Length_Max(INode self)
        {
            var templateListItemType = self.GetSiblingNotNull<IListField>(TEMPLATE_LIST_ITEM_TYPE).Value;

            // Numeric items get a fixed cap of 15; every other type falls back to the field's own
            // original maximum.
            if (templateListItemType == JTTDLL_TEMPALTEITEMTYPE_Lov.NUMERIC.Key)
            {
                return NUMERIC_TEMPLATE_FIXED_LENGTH;
            }

            return self.Cast<IIntegerField>().MaxOriginal;
        }

        [HostNode("MaxLength", TEMPLATE_LIST_ITEM_VALUE)]
        public static int OriginalText_MaxLength(INode self)
        {
            // The text's length limit is taken live from the fixed-length sibling, so a fixed
            // length of 8 allows at most 8 characters.
            var lengthValue = self.GetSiblingNotNull<IIntegerField>(TEMPLATE_LIST_ITEM_FIXED_LENGTH).Value;

            return lengthValue;
        }

        [HostNode("Valid", TEMPLATE_LIST_ITEM_VALUE)]
        public static bool OriginalText_Valid(INode self)
        {
            IStrField originalText = self.Cast<IStrField>();

            if (String.IsNullOrEmpty(originalText.Value) || String.IsNullOrWhiteSpace(originalText.Value))
            {
                // Empty or whitespace is a VALID value and should be ACCEPTED!
                return true;
            }

            var templateListItemType = self.GetSiblingNotNull<IListField>(TEMPLATE_LIST_ITEM_TYPE).Value;

            // Numeric text is checked only for parseability here; its length is bounded through
            // OriginalText_MaxLength.
            if (templateListItemType == JTTDLL_TEMPALTEITEMTYPE_Lov.NUMERIC.Key)
            {
                UInt64 result = 0;
                // TryParse fails on negative values like -5, on letters and on values above
                // UInt64's maximum, such as 18446744073709551616.
                if (!UInt64.TryParse(originalText.Value, out result))
                {
                    // 'Value must be a valid number.'
                    self.SendInvalidError(CPSErrorCodes.CONSTRAINT_ERROR_JTTDLL_AvailValue_Invalid_Number);

                    return false;
                }
            }
            else
            {
                var fixedLength = self.GetSiblingNotNull<IIntegerField>(TEMPLATE_LIST_ITEM_FIXED_LENGTH).Value;

                // Non-numeric text must fit the fixed length: with a fixed length of 5, 'ABCDE'
                // passes and 'ABCDEF' fails.
                if (fixedLength < originalText.Value.Length)
                {
                    // 'Number of characters exceeded.'
                    self.SendInvalidError(CPSErrorCodes.CONSTRAINT_ERROR_JTTDLL_AvailValue_Invalid_Length);

                    return false;
                }
            }

            return true;
        }

        [HostNode("PassiveValueSetter", TEMPLATE_LIST_ITEM_VALUE)]
        public static void OriginalText_ValueSetter(INode self)
        {
            var lengthValue = self.GetSiblingNotNull<IIntegerField>(TEMPLATE_LIST_ITEM_FIXED_LENGTH).Value;

            // When the fixed length is lowered below the current text, e.g. from 10 to 4 while
            // 'ABCDEFG' is stored, the field is reset rather than left over-long.
            if (lengthValue < self.Cast<IStrField>().Value.Length)
            {
                self.Cast<IStrField>().Reset();
            }
        }

        [HostNode("PreCheck4SetValue", TEMPLATE_LIST_ITEM_VALUE)]
        public static bool OriginalText_PreCheck(INode self, String value)
        {
            var templateListItemType = self.GetSiblingNotNull<IListField>(TEMPLATE_LIST_ITEM_TYPE);

            // Empty input is accepted for every type before any type-specific check.
            if (String.IsNullOrEmpty(value))
            {
                return true;
            }

            if (templateListItemType.Value == JTTDLL_TEMPALTEITEMTYPE_Lov.NUMERIC.Key)
            {
                // UInt64.TryParse with default styles allows leading and trailing white space, so
                // ' 42' would parse; this comparison rejects such padding first.
                if (value.Trim() != value)
                {
                    self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.CONSTRAINT_ERROR_JTTDLL_AvailValue_Invalid_Number);

                    return false;
                }

                UInt64 parsedValue = 0;
                if (!UInt64.TryParse(value, out parsedValue))
                {
                    self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.CONSTRAINT_ERROR_JTTDLL_AvailValue_Invalid_Number);

                    return false;
                }
            }

            return true;
        }
    }
}
