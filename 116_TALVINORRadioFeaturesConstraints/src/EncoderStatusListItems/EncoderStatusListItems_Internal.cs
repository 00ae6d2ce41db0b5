/*
 * Controls whether encoder status list items can be edited, added and deleted, and checks and
 * formats their status number. Each gate reads the single-status-list flag of the encoder status
 * record. When that flag is true, the two item fields are read-only and records can be neither
 * added nor deleted. A status value is first rejected if blank. It then goes through the shared
 * sequence formatter, limited to the field's maximum length, and the same formatter produces the
 * value that is set.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.EncoderStatusListItems
{
    [ConstraintSettingClassAttribute(ClassName.EncoderStatusListItems, ConstraintLevel.Internal)]
    public static class EncoderStatusListItems_Internal
    {
        /// <summary>
        /// Editable
        /// </summary>
        /// <param name="self"></param>
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderStatusListItemsFieldId_S5ENCSTSLDLL_5TSTSA)]
        [HostNodeAttribute(TriggerTypeDef.Editable, ConstConstraint.EncoderStatusListItemsFieldId_S5ENCSTSLDLL_5TSTSNUM)]
        [ReferSetAttribute(Tables.EncoderStatus)]
        public static bool Name_Editable(INode self)
        {
            // Looks up the encoder status record in the same top set as this field and reads its
            // single-status-list flag.
            var singleStatus = self.GetIntraTopSetRecord(Tables.EncoderStatus).GetField(EncoderStatusFieldId.RC_SINGLESTATUSLIST) as IBoolField;
            if (singleStatus.Value)
            {
                return false;
            } 

            return true;
        }

        /// <summary>
        /// Add precheck
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.AddPrecheck, PortType.RecSet)]
        [ReferSetAttribute(Tables.EncoderStatus)]
        public static bool EncoderStatusListItems_Add_Precheck(INode self)
        {
            return EncoderStatusListItems_Precheck(self);
        }

        /// <summary>
        /// EncoderStatusListItems_Precheck
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        private static bool EncoderStatusListItems_Precheck(INode self)
        {
            // Here self is the item record set, so the flag comes from its parent node taken as a
            // record. Add and delete both go through this one check, and the record being deleted
            // is not looked at.
            var isSingleStatus = ((self.Parent as IRecord).GetField(EncoderStatusFieldId.RC_SINGLESTATUSLIST) as IBoolField);
            if (isSingleStatus.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// del precheck
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.DelPrecheck, PortType.RecSet)]
        [ReferSetAttribute(Tables.EncoderStatus)]
        public static bool EncoderStatusListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            return EncoderStatusListItems_Precheck(self);
        }

        /// <summary>
        /// PreCheck for the Status field
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        [HostNodeAttribute(TriggerTypeDef.PreCheck4SetValue, ConstConstraint.EncoderStatusListItemsFieldId_S5ENCSTSLDLL_5TSTSNUM)]
        public static bool Status_PreCheck(INode self, string value)
        {
            // value should not be empty
            if (string.IsNullOrEmpty(value)||string.IsNullOrWhiteSpace(value))
            {
                // IsNullOrWhiteSpace also covers null and empty, so a string of only spaces is
                // reported as empty rather than as a bad format.
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.EncoderStatusListItems_Status_Empty);
                return false;
            }

            // check if the value matches the lasyout regular expression
            if (GetFormatedSequence(self, value) == string.Empty)
            {
                // An empty result from the formatter is the only signal of a format failure.
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.EncoderStatusListItems_Status_Format_Invalid);
                return false;
            }

            return true;
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            // Tokens T1 to T2 and U1 to U8 serve as both the validation and the search pattern.
            // The field's MaxLength is passed to the formatter along with a null last argument.
            var maxLength = (self as IStrField).MaxLength;
            var validationPattern = "(T[1-2])|(U[1-8])";
            var searchPattern = "(T[1-2])|(U[1-8])";
            var resultSeqVal = string.Empty;
            resultSeqVal = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, validationPattern, searchPattern, null);

            // Both branches return a string equal to the formatter's result, so callers always see
            // the formatted sequence.
            if (value != resultSeqVal)
            {
                return resultSeqVal;
            }
            return value;
        }

        [HostNodeAttribute(TriggerTypeDef.ValueConverterToSetValue, ConstConstraint.EncoderStatusListItemsFieldId_S5ENCSTSLDLL_5TSTSNUM)]
        public static string Status_ValueConvertBack(INode self, string value)
        {
            // Uses the same formatting as Status_PreCheck, so a value that passed the precheck is
            // converted to its formatted form before being set.
            return GetFormatedSequence(self, value);
        }
    }
}
