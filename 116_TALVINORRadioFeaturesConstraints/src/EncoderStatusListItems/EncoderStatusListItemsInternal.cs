/*
 * Rules for status list items under an EncoderStatus record. When that record's
 * RC_SINGLESTATUSLIST flag is true, two item fields become read-only and items can be neither
 * added nor deleted. A status number is pre-checked before it is set and then replaced by its
 * formatted form. Both steps use the shared sequence formatter, restricted to T1 to T2 and U1 to
 * U8 tokens.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.EncoderStatusListItems
{
    [ConstraintSettingClassAttribute("EncoderStatusListItems", ConstraintLevel.LocalLevel)]
    public static class EncoderStatusListItemsInternal
    {
        [HostNode("Editable", "S5ENCSTSLDLL_5TSTSA")]
        [HostNode("Editable", "S5ENCSTSLDLL_5TSTSNUM")]
        [ReferSet("EncoderStatus")]
        public static bool Name_Editable(INode self)
        {
            IRecord macrokeyRecord = self.GetIntraTopSetRecord("EncoderStatus");
            // A true single-status-list flag makes both bound fields read-only; false leaves them
            // editable.
            if (macrokeyRecord.GetFieldNotNull<IBoolField>("RC_SINGLESTATUSLIST").Value)
            {
                return false;
            }
            return true;
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("EncoderStatus")]
        public static bool EncoderStatusListItems_Add_Precheck(INode self)
        {
            return EncoderStatusListItems_Precheck(self);
        }

        private static bool EncoderStatusListItems_Precheck(INode self)
        {
            // Here self is the item record set, so its parent is the owning record that carries
            // the flag. Add and delete share this one rule.
            if (self.Parent.Cast<IRecord>().GetFieldNotNull<IBoolField>("RC_SINGLESTATUSLIST").Value)
            {
                return false;
            }
            return true;
        }

        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("EncoderStatus")]
        public static bool EncoderStatusListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            return EncoderStatusListItems_Precheck(self);
        }

        [HostNode("PreCheck4SetValue", "S5ENCSTSLDLL_5TSTSNUM")]
        public static bool Status_PreCheck(INode self, string value)
        {
            // Blank or whitespace-only text gets the empty-string message, and the formatter is
            // not reached.
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.SEQUENCE_STRING_EMPTY);
                return false;
            }
            else if (string.IsNullOrEmpty(GetFormatedSequence(self, value)))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.SEQUENCE_STRING_INVALID);
                return false;
            }
            return true;
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            int maxLength = self.Cast<IStrField>().MaxLength;
            // The same expression is passed both as the pattern and as the ignore pattern to the
            // formatter.
            string pattern = "(T[1-2])|(U[1-8])";
            string ignorePattern = "(T[1-2])|(U[1-8])";
            string strSequenceNew = string.Empty;
            strSequenceNew = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, pattern, ignorePattern, null);
            // Either branch returns the formatter's text, and Status_PreCheck rejects the value
            // when that text is null or empty.
            if (value != strSequenceNew)
            {
                return strSequenceNew;
            }
            return value;
        }

        [HostNode("ValueConverterToSetValue", "S5ENCSTSLDLL_5TSTSNUM")]
        public static string Status_ValueConvertBack(INode self, string value)
        {
            return GetFormatedSequence(self, value);
        }
    }
}
