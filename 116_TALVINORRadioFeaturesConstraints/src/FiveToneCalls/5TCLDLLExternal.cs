/*
 * Constraints for the five-tone call list. An external handler reports the record set as used by
 * pack whenever it is not tiered out. Internal handlers keep the call name in step with its
 * contact and normalize the call address. The address precheck and the value converter share
 * GetFormatedSequence, so an address is accepted only if it formats to a non-empty sequence, and
 * the formatted text is what gets stored.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.FiveToneCalls
{
    #region ExternalOnly
    [ConstraintSettingClass(nameof(FiveToneCalls), ConstraintLevel.External)]
    public static class FiveToneCallsExternal
    {
        [HostNode(HostNodeConstraintType.PackPBAUsed, "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool PackPBAUsed(INode self)
        {
            return !self.TieredOut;
        }
    }
    #endregion ExternalOnly

    [ConstraintSettingClass(nameof(FiveToneCalls), ConstraintLevel.Mandatory)]
    public static class FiveToneCallsInternal
    {
        #region S5CLDLL_5TCALLA
        [ReferSet("PCRContacts")]
        [HostNode(HostNodeConstraintType.PassiveValueSetter, "S5CLDLL_5TCALLA")]
        public static void ContactName_ValueSetter(INode self)
        {
            FieldValueRelatedUtil.SetContactName2CallNameField(self);
        }
        #endregion

        #region S5CLDLL_5TCALLADD
        [HostNode(HostNodeConstraintType.PreCheck4SetValue, "S5CLDLL_5TCALLADD")]
        public static bool Address_PreCheck(INode self, string value)
        {
            // Blank or whitespace-only addresses are refused with a hint before any formatting is
            // tried.
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Hint, CPSErrorCodes.S5DECallAddressCannotBeEmpty);
                return false;
            }

            // An empty formatting result marks the sequence as invalid, and the value is refused
            // with a hint.
            if (string.IsNullOrEmpty(GetFormatedSequence(self, value)))
            {
                self.PostVolatileMessage(MessageLevel.Hint, CPSErrorCodes.S5CLDLL_5TCALLADD_ERR_InvlidSeq);
                return false;
            }
            return true;
        }

        [HostNode(HostNodeConstraintType.ValueConverterToSetValue, "S5CLDLL_5TCALLADD")]
        public static string Address_ValueConvertBack(INode self, string value)
        {
            return GetFormatedSequence(self, value);
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            // The field's MaxLength bounds the formatted sequence.
            int maxLength = self.Cast<IStrField>().MaxLength;

            // Both patterns match T1 to T2 and U1 to U8 tokens.
            string rgex1 = @"(T[1-2])|(U[1-8])";
            string rgex2 = @"(T[1-2])|(U[1-8])";
            string formatedStr = string.Empty;
            formatedStr = TALVINOR.RadioFeatures.Utility.SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, rgex1, rgex2, null);
            // Either branch yields formatedStr, since value is returned only when it equals it.
            if (value != formatedStr)
            {
                return formatedStr;
            }

            return value;
        }
        #endregion
    }
}
