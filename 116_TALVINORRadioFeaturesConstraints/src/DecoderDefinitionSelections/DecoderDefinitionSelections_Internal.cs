/*
 * Controls whether the decoder definition selections record set is visible. It is shown only when
 * the shared channel-field helper reports that a channel personality of the SELECT5 type applies.
 * The helper is given a one-entry array holding that personality type.
 */
using System.Collections.Generic;

using BL.Core.Interface;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitionSelections
{
    [ConstraintSettingClass("DecoderDefinitionSelections", ConstraintLevel.Internal)]
    public static class DecoderDefinitionSelections_Internal
    {
        #region 约束函数 DecoderDefinitionSelections_Visible
        /// <summary>
        /// <para>DecoderDefinitionSelections_Visible的Visible约束，</para>
        /// <para>根据是否存在Select 5类型的信道，确定是否显示。</para>
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Visible", NodePath.HostNodeType_RecSet)]
        [ReferSet(NodePath.TargetSetName_ConventionalPersonality)]
        public static bool DecoderDefinitionSelections_Visible(INode self)
        {
            return FieldValueRelatedUtil.ChannelField_Applicable(self, new KeyValuePair<string, int?>[] { CP_PERSTYPE_Lov.SELECT5 });
        }
        #endregion
    }
}
