/*
 * Rejects an action-response text before it is stored when it is null, empty or only whitespace,
 * posting a transient error message; any other text is accepted unchanged.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;

namespace TALVINOR.RadioFeatures.Constraints.JobTicketsListItems
{
    [ConstraintSettingClass("JobTicketsListItems", ConstraintLevel.InternalConstraint)]
    public static class JobTicketsListItemsInternal
    {
        private const string ACTION_RESPONSE = "JTSO_ACTRSPTXT";

        [HostNode("PreCheck4SetValue", ACTION_RESPONSE)]
        public static bool ActionResponse_PreCheck(INode self, String value)
        {
            // A value such as three spaces counts as empty here and is refused.
            if (String.IsNullOrWhiteSpace(value))
            {
                // items may not be empty.
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.CONSTRAINT_ERROR_JTSO_Action_Response_may_not_empty);

                return false;
            }

            return true;
        }
    }
}
