/*
 * Defines the external constraints for MDCStatusListItems. Each record's revert channel reference
 * MDCSTSLST_RVTPERITEM is validated through the shared MDC systems helper. For the WAVE_C5 product
 * family only, the record set counts as pack-used whenever it is not tiered out.
 */
using Pritatro.CommonCPS.Server.EntityModel;using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using TALVINOR.RadioFeatures.Constraints.MDCSystems;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.MDCStatusListItems
{
    [ConstraintSettingClass("MDCStatusListItems", ConstraintLevel.External)]
    public static class MdcStatusListItemsExternal
    {
        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        [HostNode(HostingType.Valid_Record, "MDCSTSLST_RVTPERITEM")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // No second argument is passed, so the transmit signaling system of the chosen channel
            // is not checked.
            return self.CreateMdcSystemsFields().IsSelectedRevertChannelValid(record);
        }

        [ReferSet("VirtualRadioModel")]
        [HostNode(HostingType.PackPBAUsed, "RecSet")]
        [ProductCPVersion(Product = CommonDBConstants.ProductFamily.WAVE_C5)]
        public static bool MDCStatusListItems_PackPBAUsed(INode self)
        {
            return !self.Cast<IRecSet>().TieredOut;
        }
    }
}
