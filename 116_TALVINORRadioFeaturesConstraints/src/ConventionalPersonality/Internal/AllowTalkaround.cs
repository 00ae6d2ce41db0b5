/*
 * Node-level constraints on the talkaround enable field for the listed product families, deciding
 * whether it may be edited and whether its current value is valid.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", CSConstraintLevel.Node)]
    public static class AllowTalkaround
    {
        [ProductCPVersion(Product = ProductFamily.AstroBase | ProductFamily.SeabusBase)]
        [HostNodeAttribute("Editable", ConventionalPersonalityNodeNames.CP_TALKAROUNDEN)]
        public static bool AllowTalkaround_MatPar_Edit(INode self)
        {
            // The field is locked only when it lies in a normal or talkaround channel and the
            // transmit and receive fields match; otherwise it stays editable.
            if (self.Cast<IBoolField>().IsInChannel(ChannelTypes.Normal | ChannelTypes.Talkaround) &&
                self.IsTxRxFieldsMatched_ParMat())
            {
                return false;
            }
            return true;
        }

        [ProductCPVersion(Product = ProductFamily.AstroBase | ProductFamily.SeabusBase)]
        [HostNodeAttribute("Valid", ConventionalPersonalityNodeNames.CP_TALKAROUNDEN)]
        public static bool AllowTalkaround_MatPar_Valid(INode self)
        {
            // Valid reuses the Edit rule so the two cannot drift apart: a locked field must hold
            // false, and a locked field already set to true reports a consistency error.
            var boolFieldSelf = self.Cast<IBoolField>();
            //Editable False -> Value False
            if (!AllowTalkaround_MatPar_Edit(self) && boolFieldSelf.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ConsistencyParametersConstraint);
                return false;
            }
            return true;
        }
    }
}
