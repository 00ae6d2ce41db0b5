/*
 * Flow-level constraint hooks for the MDC call record set, each bound by its HostNode attribute to
 * one node property. The first reports the set as packed unless it is tiered out. The second
 * checks a revert-channel record through MDC_Utility. The third checks that the analog all-system
 * call type is unique in the set. A failed uniqueness check also sends an invalid error to the
 * node.
 */
namespace TALVINOR.RadioFeatures.Constraints.MDCCalls
{
    using BL.Core.Interface;
    using Pritatro.Common.CustomException;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass("MDCCalls", ConstraintLevel.FLOW)]
    public static class MDCCalls_External
    {
        #region PackPBAUsed
        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool PackPBAUsed(INode self)
        {
            // True whenever the set is not tiered out; the message and status list classes use the
            // same rule.
            return !self.TieredOut;
        }
        #endregion

        #region RevertChannel
        [HostNode("Valid_Record", "AU_RVRTPERS")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // The false argument matches the message and status list revert checks, so all three
            // lists judge revert channels alike.
            return MDC_Utility.IsSelectedRevertChannelValid(self, record, false);
        }
        #endregion

        #region Contact-OneMdcAllCall_Valid
        [HostNode("Valid", "RecSet")]
        [ReferSet("PCRContacts")]
        [ConsException(Source = ConsExceptionType.RECORD_MERGE)]
        public static bool OneMdcAllCall_Valid(INode node)
        {
            // The node is cast with as to IRecSet and handed over together with the set name, the
            // call-type field and the analog all-call key.
            if (!PCRContactsUtility.CheckUniqueTypeValid(node as IRecSet, "MDCCalls", "AU_CALLTYPE", AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key))
            {
                // The error code is sent before returning false so the failure reaches the node
                // with its reason.
                node.SendInvalidError(CPSErrorCodes.ERR_PCRMDCCALL_ANALOGCALLBACK_NOTONLYONE);
                return false;
            }

            return true;
        }
        #endregion
    }
}
