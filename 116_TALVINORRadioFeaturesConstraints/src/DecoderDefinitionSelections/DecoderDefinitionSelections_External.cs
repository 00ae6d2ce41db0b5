/*
 * Checks a record set of decoder definition selections so that every record refers to the same
 * five-tone system as the first one found. It stops at the first record that differs and sends one
 * invalid error for the whole set.
 */
using System;

using BL.Core.Interface;

using Pritatro.Common.CustomException;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitionSelections
{
    [ConstraintSettingClass("DecoderDefinitionSelections", ConstraintLevel.External)]
    public static class DecoderDefinitionSelections_External
    {
        #region 约束函数 DecoderDefinitionSelections_Valid
        /// <summary>
        /// <para>DecoderDefinitionSelections_Valid的Valid约束，</para>
        /// <para>“DecoderDefinitionSelections”内每行引用的五音系统须与第一个五音系统相同。</para>
        /// </summary>
        /// <param name="self">当前节点</param>
        /// <returns></returns>
        [HostNode("Valid", NodePath.HostNodeType_RecSet)]
        [ReferSet(NodePath.TargetSetName_DecoderDefinitions)]
        public static bool DecoderDefinitionSelections_Valid(INode self)
        {
            IRecSet decoderDefnSelectSet = self as IRecSet;
            string firstChID = DecoderDefinitionSelectionUtility.FindFisrtFiveToneSystem(decoderDefnSelectSet);
            // An empty set never enters the loop and passes. Otherwise the loop ends at the first
            // mismatch, so only one error is sent however many records differ.
            foreach (IRecord decSelectRec in decoderDefnSelectSet)
            {
                string referedFiveToneSystem = DecoderDefinitionSelectionUtility.GetReferedFiveToneSystem(decSelectRec);
                // The comparison is ordinal, so values that differ only in letter case count as
                // different systems.
                if (!firstChID.Equals(referedFiveToneSystem, StringComparison.Ordinal))
                {
                    self.SendInvalidError(CPSErrorCodes.DEODER_SIGNALLING_FORMAT_MODE_IS_INVALID);
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
