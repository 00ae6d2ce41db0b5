/*
 * Flow-level hooks for MDC message list items: a revert-channel record check delegated to
 * MDC_Utility, the same call the MDC call list uses, and, for P25_TRBO only, a check that reports
 * the record set as packed unless it is tiered out.
 */
namespace TALVINOR.RadioFeatures.Constraints.MDCMessageListItems
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass("MDCMessageListItems", ConstraintLevel.FLOW)]
    public static class MDCMessageListItems_External
    {
        [HostNode("Valid_Record", "MDCMSGLST_RVTPERITEM")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // The third argument is false here as in the call and status list checks, so revert
            // channels are judged the same way in all three lists.
            return MDC_Utility.IsSelectedRevertChannelValid(self, record, false);
        }

        #region PackPBAUsed
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO)]
        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool MDCMessageListItems_PackPBAUsed(INode self)
        {
            // The node is cast with as, so it must be an IRecSet for TieredOut to be read.
            if ((self as IRecSet).TieredOut == true)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
