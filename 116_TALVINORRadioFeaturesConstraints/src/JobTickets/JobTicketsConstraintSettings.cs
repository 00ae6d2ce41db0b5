/*
 * Holds two job-ticket hooks. The first is an external passive value setter that fills the gateway
 * IP field from a network ID and the sibling server ID. The second is an internal fix-up that
 * seeds the first two list items of a newly added first job-ticket record with Started and
 * Completed states. The setter picks its ID source by CPS mode, reading the first record of either
 * the Network or the Radios top-level set, so both sets are declared as references.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.JobTickets
{
    [ConstraintSettingClass("JobTickets", ConstraintLevel.External)]
    public static class JobTickets_External
    {
        [HostNode(NodeMission.PassiveValueSetter, "NETSET_JOBTICKETGATEWAYIPADDRESS")]
        [ReferSet("Radios")]
        [ReferSet("Network")]
        public static void Server_ID_ValueSetter(INode self)
        {
            IIntegerField selfIdField;
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                selfIdField = self.GetRecSetOfTopLevel(ReferSets.Network)[0].GetField("NETSET_CAINETID_CPS") as IIntegerField;
            }
            else
            {
                selfIdField = self.GetRecSetOfTopLevel(ReferSets.Radios)[0].GetField("NETSET_CAINETID") as IIntegerField;
            }

            var siblingServerIdField = self.GetSibling("NETSET_JOBTICKETSERVERID") as IIntegerField;
            // The helper builds the address from the own ID, the server ID and a final argument of
            // 1, and the result overwrites the field each time the setter runs.
            var serverIP = IpAddressRelatedUtil.GetResetIpAddress(selfIdField.Value, siblingServerIdField.Value, 1);
            (self as IStrField).Value = serverIP;
        }
    }

    [ConstraintSettingClass("JobTickets", ConstraintLevel.Internal)]
    public static class JobTickets_Internal
    {
        [HostNode(NodeMission.NewFixupTopRecordExtension, "RecSet")]
        public static void ConNewRecordExtension(IRecSet recSet, IRecord jobTicketsRecord)
        {
            // Only the record at position zero is seeded; records added after it keep whatever
            // values their list items already have.
            if (jobTicketsRecord.RecNum != 0)
            {
                return;
            }

            var jobTicketsListItems = jobTicketsRecord.GetRecSetFromSelf("JobTicketsListItems");
            foreach (var jobTicketsListItem in jobTicketsListItems)
            {
                var optionValueField = jobTicketsListItem.GetField("JTSO_STSOPTFLDNAME") as IStrField;
                var lastStateField = jobTicketsListItem.GetField("JTSO_LASTSTATE") as IBoolField;
                var actResTextField = jobTicketsListItem.GetField("JTSO_ACTRSPTXT") as IStrField;

                // Items are matched by position. Item 0 becomes the start state with last-state
                // false, and item 1 becomes the completion state with last-state true. Further
                // items are left untouched, and a list with fewer than two items simply gets fewer
                // seeded.
                if (jobTicketsListItem.RecNum == 0)
                {
                    optionValueField.Value = "Started";
                    lastStateField.Value = false;
                    actResTextField.Value = "Start";
                }

                if (jobTicketsListItem.RecNum == 1)
                {
                    optionValueField.Value = "Completed";
                    lastStateField.Value = true;
                    actResTextField.Value = "Complete";
                }
            }
        }
    }
}
