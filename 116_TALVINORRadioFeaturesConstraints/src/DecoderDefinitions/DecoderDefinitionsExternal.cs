/*
 * Validates the text of decoder sequences 1 to 3 for a fixed group of radio models read from the
 * virtual radio model set. For those models, a non-empty sequence is rejected if it contains S1 to
 * S3 anywhere, or A1 to A8 inside a bracketed group. Other models and empty sequences always pass.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitions
{
    [ConstraintSettingClass("DecoderDefinitions", CSConstraintLevel.Site)]
    public static class DecoderDefinitionsExternal
    {
        [HostNodeAttribute("Valid", RFModelNodeNames.S5DECODER_DECSEQ1)]
        [HostNodeAttribute("Valid", RFModelNodeNames.S5DECODER_DECSEQ2)]
        [HostNodeAttribute("Valid", RFModelNodeNames.S5DECODER_DECSEQ3)]
        [ReferSet(RFModelNodeNames.VirtualRadioModel)]
        public static bool DecoderSequence1_Valid_M(INode self)
        {
            var vrmRec = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // Any model outside this list skips both checks and returns true.
            if (DeviceRelatedUtil.IsBelizeP(vrmRec) ||
                DeviceRelatedUtil.IsTimorP(vrmRec) ||
                DeviceRelatedUtil.IsTimorPRefresh(vrmRec) ||
                DeviceRelatedUtil.IsTimorPCrete(vrmRec) ||
                DeviceRelatedUtil.IsAndorraP(vrmRec) ||
                DeviceRelatedUtil.IsBaliP(vrmRec) ||
                DeviceRelatedUtil.IsTahitiP(vrmRec) ||
                DeviceRelatedUtil.IsRajangP(vrmRec)
                )
            {
                string decoderSequence = self.Cast<IStrField>().Value;
                // Null or empty sequences are valid here.
                if (!string.IsNullOrEmpty(decoderSequence))
                {
                    MatchCollection mc = null;

                    // By CPSDD 1.9.1 
                    //When the Sequence contains "S1" to "S3", the decoder.5tone.sequence.invalid(202200202) shall be produced.
                    Regex regex  = new Regex("S[1-3]");
                    // This check runs first, so a sequence such as "S2(A3)" reports only the
                    // S-code error.
                    mc = regex.Matches(decoderSequence);
                    if (0 < mc.Count)
                    {
                        self.SendInvalidError(CPSErrorCodes.DecoderSeqenceInvalid);
                        return false;
                    }

                    //When the Sequence contains the Bracket characters (For example: “(„ “a” „)“), and one of the bracketed elements is "A1" to "A8", the decoder.5tone.sequence.invalid(202200203) shall be produced. 
                    string bracketValue = string.Empty;
                    // Matches each innermost parenthesised group of at least one character: in
                    // "X(A1B)" the group "(A1B)" matches, "()" does not, and in "((A2))" only
                    // "(A2)" matches.
                    Regex regexBracket = new Regex("\\(([^\\(\\)]+?)\\)");
                    mc = regexBracket.Matches(decoderSequence);
                    for (int i = 0; i < mc.Count; i++)
                    {
                        bracketValue = mc[i].Value;
                        // The match still includes the parentheses, but they cannot form A1 to A8,
                        // so only the bracketed content decides; the first offending group ends
                        // the check.
                        Regex regexInBracket = new Regex("A[1-8]");    
                        MatchCollection bracketMatches = regexInBracket.Matches(bracketValue);
                        if (0 < bracketMatches.Count)
                        {
                            self.SendInvalidError(CPSErrorCodes.DecoderSeqenceInBracketInvalid);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
