/*
 * Shows the decoder definition selections record set only when its parent record is a five-tone
 * channel.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitionSelections
{
    [ConstraintSettingClass("DecoderDefinitionSelections", CSConstraintLevel.RecordSet)]
    public static class DecoderDefinitionSelectionsInternal
    {
        [HostNodeAttribute("Visible", RFModelNodeNames.RecSet)]
        [ReferSet(RFModelNodeNames.ConventionalPersonality)]
        public static bool DecoderDefinitionSelections_Visible(INode self)
        {
            // The parent node must be a record, and the set's visibility follows that record's
            // channel type.
            return ChannelTypeOfSetIRecordExtensions.Is5ToneChannel(self.Parent.Cast<IRecord>());
        }
    }
}
