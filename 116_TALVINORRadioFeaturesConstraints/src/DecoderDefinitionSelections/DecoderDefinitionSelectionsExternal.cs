/*
 * Checks at site level that every decoder definition selection in the record set refers to the
 * same five-tone system as the first one found.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DecoderDefinitionSelections
{
    [ConstraintSettingClass("DecoderDefinitionSelections", CSConstraintLevel.Site)]
    public static class DecoderDefinitionSelectionsExternal
    {
        [HostNodeAttribute("Valid", RFModelNodeNames.RecSet)]
        [ReferSet(RFModelNodeNames.DecoderDefinitions)]
        public static bool DecoderDefinitionSelections_Valid(INode self)
        {
            IRecSet decoderDefinitionSelections = self.Cast<IRecSet>();
            // This is the reference value that every selection is compared against.
            string fisrtFiveToneSystem = SequenceDataRelatedUtil.FindFisrtFiveToneSystem(decoderDefinitionSelections);
            // The loop stops at the first selection whose system differs and sends one error; an
            // empty set passes without any error.
            foreach (IRecord decoderDefinitionSelection in decoderDefinitionSelections)
            {
                string referedFiveToneSystem = SequenceDataRelatedUtil.GetReferedFiveToneSystem(decoderDefinitionSelection);
                if (!fisrtFiveToneSystem.Equals(referedFiveToneSystem))
                {
                    self.SendInvalidError(CPSErrorCodes.DDSelectionFiveToneSystemConstraint);
                    return false;
                }
            }
            return true;
        }
    }
}
