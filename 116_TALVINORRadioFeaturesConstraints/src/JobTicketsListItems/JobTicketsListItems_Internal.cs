/*
 * Rejects blank action response text before it is stored: null, empty or whitespace-only input
 * posts a volatile empty-value error and returns false, which refuses the set.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.JobTicketsListItems
{
    [ConstraintSettingClass("JobTicketsListItems", ConstraintLevel.Internal)]
    public static class JobTicketsListItems_Internal
    {
        [HostNode(NodeMission.PreCheck4SetValue, "JTSO_ACTRSPTXT")]
        public static bool ActionResponse_PreCheck(INode self, string value)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.InvalidValue_Empty);
                return false;
            }

            return true;
        }
    }
}
