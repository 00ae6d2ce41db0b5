/*
 * Flow-level hooks for MDC status list items, matching the message list class: a revert-channel
 * record check through MDC_Utility, and, for P25_TRBO only, a packed check that is true unless the
 * record set is tiered out.
 */
namespace TALVINOR.RadioFeatures.Constraints.MDCStatusListItems
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass("MDCStatusListItems", ConstraintLevel.FLOW)]
    public static class MDCStatusListItems_External
    {
        [HostNode("Valid_Record", "MDCSTSLST_RVTPERITEM")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // Same call and false flag as the call and message list checks, keeping revert-channel
            // rules alike across the three lists.
            return MDC_Utility.IsSelectedRevertChannelValid(self, record, false);
        }

        #region PackPBAUsed
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO)]
        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool MDCStatusListItems_PackPBAUsed(INode self)
        {
            // The node is cast with as to IRecSet; a set that is tiered out is reported as not
            // packed.
            if ((self as IRecSet).TieredOut == true)
            {
                return false;
            }

            return true;            
        }
        #endregion
    }      
} 
