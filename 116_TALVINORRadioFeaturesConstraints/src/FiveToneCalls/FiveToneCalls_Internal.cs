/*
 * Fills the call name field of a five-tone call from its contact and checks the call address.
 * ContactName_ValueSetter hands that work to a shared utility. An address is rejected when blank,
 * then run through the sequence formatter with T1 to T2 and U1 to U8 tokens and the field's
 * maximum length. An empty formatter result is a format error, and Address_ValueConvertBack
 * returns that same formatted string as the value to set.
 */
using System;

using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.FiveToneCalls
{
    /// <summary>
    /// FiveToneCalls_Internal constraint.
    /// </summary>
    [ConstraintSettingClassAttribute(ClassName.FiveToneCalls, ConstraintLevel.Internal)]
    public static class FiveToneCalls_Internal
    {
        /// <summary>
        /// PassiveValueSetter name field
        /// </summary>
        /// <param name="self">the host return by host binder </param>
        [ReferSetAttribute(EMDataModels.PCRContacts)]
        [HostNodeAttribute(TriggerTypeDef.PassiveValueSetter, ConstConstraint.FiveToneCallsFieldId_S5CLDLL_5TCALLA)]
        public static void ContactName_ValueSetter(INode self)
        {
            // The contact lookup and the write to the name field both happen inside this utility,
            // and this method adds no checks of its own.
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }

        /// <summary>
        /// PreCheck for the Address field.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        [HostNodeAttribute(TriggerTypeDef.PreCheck4SetValue, ConstConstraint.FiveToneCallsFieldId_S5CLDLL_5TCALLADD)]
        public static bool Address_PreCheck(INode self, string value)
        {
            // value should not be empty
            if (String.IsNullOrEmpty(value)||String.IsNullOrWhiteSpace(value))
            {
                // Whitespace-only input counts as empty, so it gets the empty-address error rather
                // than the format error.
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.FiveToneCalls_Address_Empty);
                return false;
            }

            // check if the value matches the lasyout regular expression
            if (GetFormatedSequence(self, value) == string.Empty)
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.FiveToneCalls_Address_Format_Invalid);
                return false;
            }

            return true;
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            var maxLength = (self as IStrField).MaxLength;
            var validationPattern = "(T[1-2])|(U[1-8])";
            var searchPattern = "(T[1-2])|(U[1-8])";
            var resultSeqVal = string.Empty;
            resultSeqVal = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, validationPattern, searchPattern, null);

            // Either branch returns a string equal to resultSeqVal, so the caller always gets the
            // formatter's output.
            if (value != resultSeqVal)
            {
                return resultSeqVal;
            }
            return value;
        }

        [HostNodeAttribute(TriggerTypeDef.ValueConverterToSetValue, ConstConstraint.FiveToneCallsFieldId_S5CLDLL_5TCALLADD)]
        public static string Address_ValueConvertBack(INode self, string value)
        {
            return GetFormatedSequence(self, value);
        }
    }
}
