/*
 * Checks and normalizes text entered into a decoder status sequence field. Status_PreCheck rejects
 * blank input and input that the shared formatter turns into an empty string, posting a different
 * error for each case. Status_ValueConvertBack runs the value through the same formatter before it
 * is stored, so the check and the stored value follow one formatting rule.
 */
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
namespace TALVINOR.RadioFeatures.Constraints.DecoderStatusListItems
{
    #region Internal Constraints
    /// <summary>
    /// </summary>
    [ConstraintSettingClass(nameof(DecoderStatusListItems), ConstraintLevel.InternalInField)]
    public static class DecoderStatusListItemsInternal
    {
        [HostNode(ConsContents.PreCheck4SetValue, TALVINORCommonFieldIDs.S5DECSTSLDLL_5TSTSNUM)]
        public static bool Status_PreCheck(INode self, string value)
        {
            // Whitespace-only input fails here, before the formatter is called, and gets its own
            // error code.
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.RadioFeatures_Constraints_InternalInFields_DecoderStatusListItemsInternal_Status_PreCheck_202300102);
                return false;
            }
            var formatedValue = GetFormatedSequence(self, value);
            // An empty formatter result means the text could not be formatted as a sequence; this
            // is reported with a second error code.
            if (string.IsNullOrEmpty(formatedValue))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.RadioFeatures_Constraints_InternalInFields_DecoderStatusListItemsInternal_Status_PreCheck_202300103);
                return false;
            }
            return true;
        }

        private static string GetFormatedSequence(INode self, string value)
        {
            // The field's maximum length is the length limit passed to the formatter.
            var status5ToneSources = self.Cast<IStrField>().MaxLength;
            var prs5Tone = "(T[1-2])|(U[1-8])";
            var relayTone = "(T[1-2])|(U[1-8])";
            string formattedSequence = string.Empty;
            // Both pattern arguments get the same expression, which accepts the tokens T1–T2 or
            // U1–U8, and the last argument is null.
            formattedSequence = SequenceDataRelatedUtil.GetFormattedSequence(status5ToneSources, value, prs5Tone, relayTone, null);
            if (value != formattedSequence)
            {
                return formattedSequence;
            }
            return value;
        }

        [HostNode(ConsContents.ValueConverterToSetValue, TALVINORCommonFieldIDs.S5DECSTSLDLL_5TSTSNUM)]
        public static string Status_ValueConvertBack(INode self, string value)
        {
            return GetFormatedSequence(self, value);
        }
    }
    #endregion

}
