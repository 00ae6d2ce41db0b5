/*
 * Rejects an encoder sequence string on some device families when it holds S1 to S3 anywhere or A1
 * to A8 inside parentheses. Sequence_Valid_M reads the virtual radio model record to pick the
 * family. It then runs two regex passes over the field value and posts an invalid error for the
 * first rule broken.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.Constraints.EncoderSequences
{
    [ConstraintSettingClassAttribute(ClassName.EncoderSequences, ConstraintLevel.External)]
    public static class EncoderSequences_External
    {
        /// <summary>
        /// sequence does not support S1~S3, nor A1~A8 inside ()
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.EncoderSequencesFieldId_S5ENCSEQ_SEQ)]
        [ReferSetAttribute(EMDataModels.VirtualRadioModel)]
        public static bool Sequence_Valid_M(INode self)
        {
            // Only the first record of the top-level virtual radio model set is consulted, and
            // every device-family test below takes this record.
            var virtualRecord = (self.GetRecSetOfTopLevel(EMDataModels.VirtualRadioModel))[0];
            // On any other device family the value is not inspected and the method returns true.
            if (DeviceRelatedUtil.IsBelizeP(virtualRecord) || DeviceRelatedUtil.IsTimorP(virtualRecord) ||
                DeviceRelatedUtil.IsTimorPRefresh(virtualRecord) || DeviceRelatedUtil.IsTimorPCrete(virtualRecord) ||
                DeviceRelatedUtil.IsAndorraP(virtualRecord) ||
                DeviceRelatedUtil.IsBaliP(virtualRecord) || DeviceRelatedUtil.IsTahitiP(virtualRecord))
            {
                var value = (self as IStrField).Value;
                // An empty sequence passes without any regex check.
                if (value != string.Empty)
                {
                    MatchCollection strMatchs = null;
                    // Matches anywhere in the string, so "A1S2" fails here before the parentheses
                    // pass runs.
                    var regex = new Regex("S[1-3]");
                    strMatchs = regex.Matches(value);
                    if (strMatchs.Count > 0)
                    {
                        self.SendInvalidError(CPSErrorCodes.Encoder_EncoderSequences_Conflict_With_SelectNo);
                        return false;
                    }

                    string parenthesesText = string.Empty;
                    // Captures each innermost parenthesized group of at least one character, and
                    // Value keeps the parentheses. For "A1(12A3)" the single match is "(12A3)",
                    // which holds A3 and fails, while the A1 outside the parentheses is allowed.
                    var parenthesesRegex = new Regex(@"\(([^\(\)]+?)\)");
                    strMatchs = parenthesesRegex.Matches(value);
                    for (int i = 0; i < strMatchs.Count; i++)
                    {
                        parenthesesText = strMatchs[i].Value;

                        var regex2 = new Regex("A[1-8]");
                        var innerMatchs = regex2.Matches(parenthesesText);
                        if (innerMatchs.Count > 0)
                        {
                            self.SendInvalidError(CPSErrorCodes.Encoder_EncoderSequences_Parentheses_Conflict_With_AddressNo);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
