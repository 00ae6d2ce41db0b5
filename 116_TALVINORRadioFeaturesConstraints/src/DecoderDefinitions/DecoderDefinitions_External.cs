/*
 * Validates decoder sequences 1, 2 and 3 with one shared rule. The rule acts only when the first
 * virtual radio model record matches one of seven device predicates, and other devices accept any
 * value. For those devices a value is rejected if an S1–S3 token appears anywhere in it. It is
 * also rejected if any bracketed group contains A1–A8. Each check stops at its first hit and sends
 * its own error code.
 */
using System.Text.RegularExpressions;

using BL.Core.Interface;

using Pritatro.Common.CustomException;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitions
{
    [ConstraintSettingClass("DecoderDefinitions", ConstraintLevel.External)]
    public static class DecoderDefinitions_External
    {
        #region 约束函数 DecoderSequence1/2/3的Valid约束
        /// <summary>
        /// <para>DecoderSequence1/2/3的Valid约束，</para>
        /// <para>DTMF设备下，序列中不允许S1-S3，括号内不允许A1-A8。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", NodePath.Node_S5DECODER_DECSEQ1)]
        [HostNode("Valid", NodePath.Node_S5DECODER_DECSEQ2)]
        [HostNode("Valid", NodePath.Node_S5DECODER_DECSEQ3)]
        [ReferSetAttribute(NodePath.TargetSetName_VirtualRadioModel)]
        public static bool DecoderSequence1_Valid_M(INode self)
        {
            // Index 0 needs the top-level VirtualRadioModel set to hold at least one record, and
            // only that first record decides the device type.
            IRecord virtualRadio = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isDTMFSupportDevie = DeviceRelatedUtil.IsBelizeP(virtualRadio) || DeviceRelatedUtil.IsTimorP(virtualRadio) || DeviceRelatedUtil.IsTimorPRefresh(virtualRadio) || DeviceRelatedUtil.IsTimorPCrete(virtualRadio)
                || DeviceRelatedUtil.IsAndorraP(virtualRadio) || DeviceRelatedUtil.IsBaliP(virtualRadio) || DeviceRelatedUtil.IsTahitiP(virtualRadio);
            if (isDTMFSupportDevie)
            {
                string decoderSequenceValue = (self as IStrField).Value;
                // An empty string skips both checks and is valid here; a blank sequence 1 is
                // refused separately by DecoderSequence1_PreCheck.
                if (decoderSequenceValue != string.Empty)
                {
                    string matchPattern = string.Empty;
                    MatchCollection matches = null;

                    // S1/2/3 are forbidden signalling format
                    Regex regexSARForbided = new Regex(DecoderConsts.DECODER_DECODER_SEQUENCE_FIVE_TONE_SAR_FORBIDEN_PATTERN); // S[1-3]
                    // Example: "12S2" matches S[1-3] and is rejected here, before any brackets are
                    // examined.
                    matches = regexSARForbided.Matches(decoderSequenceValue);
                    if (matches.Count > 0)
                    {
                        self.SendInvalidError(CPSErrorCodes.DECODER_TONE_SEQ_S123_PATTERN_NOT_SUPPORTED);
                        return false;
                    }

                    // A1-A8 not can be listed in brackets
                    matchPattern = string.Empty;
                    Regex regexBracketsContent = new Regex(DecoderConsts.DECODER_REGEX_BRACKEET_CONTENT_PATTERN); // \(([^\(\)]+?)\)
                    // Example: "1(A3)2" gives one bracket match, "(A3)", which contains A3 and
                    // fails. "A3(12)" passes, because A3 sits outside the brackets and "(12)"
                    // holds no A token.
                    matches = regexBracketsContent.Matches(decoderSequenceValue);

                    for (int i = 0; i < matches.Count; i++)
                    {
                        matchPattern = matches[i].Value;
                        Regex regexSAR = new Regex(DecoderConsts.DECODER_DECODER_SEQUENCE_FIVE_TONE_SAR_PATTERN); // A[1-8]
                        MatchCollection sarMatches = regexSAR.Matches(matchPattern);
                        if (sarMatches.Count > 0)
                        {
                            self.SendInvalidError(CPSErrorCodes.DECODER_TONE_SEQ_A18_NOT_ALLOWED_IN_BRACKET_PATTERN);
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
