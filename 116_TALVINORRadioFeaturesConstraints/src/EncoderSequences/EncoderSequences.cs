/*
 * Checks and normalizes a sequence string, and keeps two timing fields from both being zero. The
 * external validator runs only for the radio models tested by the DeviceRelatedUtil checks. For
 * those models it rejects any S1 to S3 token anywhere in the text, and any parenthesized group
 * that contains an A1 to A8 token. Before a new sequence is set, the pre-check rejects blank text
 * and text the formatter reduces to nothing, and the converter then stores the formatted text in
 * place of the raw input.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.Constraints.EncoderSequences
{
    [ConstraintSettingClassAttribute("EncoderSequences", ConstraintLevel.CPSLevel)]
    public static class EncoderSequencesExternal
    {
        [HostNode("Valid", "S5ENCSEQ_SEQ")]
        [ReferSet("VirtualRadioModel")]
        public static bool Sequence_Valid_M(INode self)
        {
            IRecord radioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Any other radio model skips every check and the sequence is accepted.
            if (DeviceRelatedUtil.IsBelizeP(radioModelSet) ||
                DeviceRelatedUtil.IsTimorP(radioModelSet) ||
                DeviceRelatedUtil.IsTimorPRefresh(radioModelSet) ||
                DeviceRelatedUtil.IsTimorPCrete(radioModelSet) ||
                DeviceRelatedUtil.IsAndorraP(radioModelSet) ||
                DeviceRelatedUtil.IsBaliP(radioModelSet) ||
                DeviceRelatedUtil.IsTahitiP(radioModelSet) ||
                DeviceRelatedUtil.IsRajangP(radioModelSet))
            {
                string strSeq = self.Cast<IStrField>().Value;
                if (!string.IsNullOrEmpty(strSeq))
                {
                    string strTmp = string.Empty;
                    MatchCollection matched = null;

                    // Can't has direct [sequences] types.
                    Regex regex1 = new Regex("S[1-3]");
                    // The pattern is searched through the whole string, including inside
                    // parentheses, so both "A1S2" and "(S3)" fail.
                    matched = regex1.Matches(strSeq);
                    if (0 < matched.Count)
                    {
                        self.SendInvalidError(CPSErrorCodes.RC_010014);
                        return false;
                    }

                    // In [Predefined group], can't has [user type].
                    strTmp = string.Empty;
                    // A group is a pair of parentheses with at least one character between them
                    // and no parentheses inside. "(A1T2)(T3)" yields the two groups "(A1T2)" and
                    // "(T3)", and "()" yields no group.
                    Regex regex2 = new Regex(@"\(([^\(\)]+?)\)");
                    matched = regex2.Matches(strSeq);
                    for (int i = 0; i < matched.Count; i++)
                    {
                        strTmp = matched[i].Value;

                        // The check is a substring search, so "A10" also matches through its "A1"
                        // prefix, while "A9" does not.
                        Regex regex3 = new Regex("A[1-8]");
                        MatchCollection userMatched = regex3.Matches(strTmp);
                        if (0 < userMatched.Count)
                        {
                            self.SendInvalidError(CPSErrorCodes.RC_010015);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }

    [ConstraintSettingClassAttribute("EncoderSequences", ConstraintLevel.LocalLevel)]
    public static class EncoderSequencesInternal
    {
        [HostNode("PassiveValueSetter", "S5ENCSEQ_PRETIME", Enforced = false)]
        public static void Pretime_ms_ValueSetter(INode self)
        {
            IIntegerField sibleNode = self.GetSiblingNotNull<IIntegerField>("S5ENCSEQ_EXTFSTTDUR");
            int nPretime = self.Cast<IIntegerField>().Value;
            // When both timing fields are zero, this field is raised by one Step; with Step 10, a
            // pretime of 0 becomes 10. After that, the other setter sees a nonzero sibling and
            // leaves its own value unchanged.
            if (sibleNode.Value == 0 && nPretime == 0)
            {
                self.Cast<IIntegerField>().Value = nPretime + self.Cast<IIntegerField>().Step;
            }
        }

        [HostNode("PassiveValueSetter", "S5ENCSEQ_EXTFSTTDUR", Enforced = false)]
        public static void Extended1stToneDuration_ms_ValueSetter(INode self)
        {
            IIntegerField sibleNode = self.GetSiblingNotNull<IIntegerField>("S5ENCSEQ_PRETIME");
            int nExtendedDur = self.Cast<IIntegerField>().Value;
            // This mirrors the pretime setter, so whichever of the two setters runs first breaks a
            // zero/zero pair.
            if (sibleNode.Value == 0 && nExtendedDur == 0)
            {
                self.Cast<IIntegerField>().Value = nExtendedDur + self.Cast<IIntegerField>().Step;
            }
        }

        [HostNode("PreCheck4SetValue", "S5ENCSEQ_SEQ")]
        public static bool Sequence_PreCheck(INode self, string value)
        {
            // Whitespace-only text is rejected here with its own message, before the formatter is
            // called.
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.RC_SEQUENCENAME_EMPTY);
                return false;
            }
            else if (string.IsNullOrEmpty(GetFormatedSequence(self, value)))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.RC_SEQUENCENAME_INVALID2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both branches return text equal to the formatter's output, so the result is null or
        /// empty exactly when the formatter returns null or empty. Sequence_PreCheck treats that
        /// result as invalid.
        /// </summary>
        private static string GetFormatedSequence(INode self, string value)
        {
            int maxLength = self.Cast<IStrField>().MaxLength;
            string strSequenceNew = string.Empty;
            strSequenceNew = SequenceDataRelatedUtil.GetFormattedSequence(maxLength, value, null);
            if (value != strSequenceNew)
            {
                return strSequenceNew;
            }
            return value;
        }

        [HostNode("ValueConverterToSetValue", "S5ENCSEQ_SEQ")]
        public static string Sequence_ValueConvertBack(INode self, string value)
        {
            // The value that is stored is the formatted text, not the raw input.
            return GetFormatedSequence(self, value);
        }
    }
}
