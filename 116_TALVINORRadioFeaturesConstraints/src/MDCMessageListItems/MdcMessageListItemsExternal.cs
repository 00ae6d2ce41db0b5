/*
 * Defines the external constraints for MDCMessageListItems. The revert channel reference
 * MDCMSGLST_RVTPERITEM is checked record by record through the shared MDC systems helper. The
 * record set's pack-used flag applies only to the WAVE_C5 product family and is the negation of
 * TieredOut.
 */
using Pritatro.CommonCPS.Server.EntityModel;using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using TALVINOR.RadioFeatures.Constraints.MDCSystems;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.MDCMessageListItems
{
    [ConstraintSettingClass("MDCMessageListItems", ConstraintLevel.External)]
    public static class MdcMessageListItemsExternal
    {
        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        [HostNode(HostingType.Valid_Record, "MDCMSGLST_RVTPERITEM")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // No second argument is passed, so the MDC signaling-system requirement is not applied
            // here.
            return self.CreateMdcSystemsFields().IsSelectedRevertChannelValid(record);
        }

        [ReferSet("VirtualRadioModel")]
        [HostNode(HostingType.PackPBAUsed, "RecSet")]
        [ProductCPVersion(Product = CommonDBConstants.ProductFamily.WAVE_C5)]
        public static bool MDCMessageListItems_PackPBAUsed(INode self)
        {
            return !self.Cast<IRecSet>().TieredOut;
        }
    }
}
