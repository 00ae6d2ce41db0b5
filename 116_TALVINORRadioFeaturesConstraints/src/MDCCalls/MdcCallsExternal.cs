/*
 * Defines the external-level constraints for the MDCCalls record set, each tied by its HostNode
 * attribute to a hosting type and a field. There are three of them: a pack-used flag, a per-record
 * check on the revert channel, and a save-time validity check on the record set.
 */
using Pritatro.CommonCPS.Server.EntityModel;using System;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints.MDCSystems;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.MDCCalls
{
    [ConstraintSettingClass("MDCCalls", ConstraintLevel.External)]
    public static class MdcCallsExternal
    {
        [ReferSet("VirtualRadioModel")]
        [HostNode(HostingType.PackPBAUsed, "RecSet")]
        public static bool PackPBAUsed(INode self)
        {
            // The record set counts as used by the pack exactly when it is not tiered out.
            return !self.TieredOut;
        }

        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        [HostNode(HostingType.Valid_Record, "AU_RVRTPERS")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // Hands off to the shared revert-channel check with no second argument, so the MDC
            // signaling-system step there stays off.
            return self.CreateMdcSystemsFields().IsSelectedRevertChannelValid(record);
        }

        [ReferSet("PCRContacts")]
        [HostNode(HostingType.Valid, "RecSet")]
        [ConsException(Source = ConsExceptionType.Save)]
        public static bool OneMdcAllCall_Valid(INode node)
        {
            var recSet = node.Cast<IRecSet>();
            // Fails when CheckUniqueTypeValid rejects the record set for the analog all-system
            // call type. The error is sent on the record set node before false is returned.
            if (!PcrContactsUtil.CheckUniqueTypeValid(recSet, "MDCCalls", "AU_CALLTYPE", AU_CALLTYPE_Lov.ANLGALLSYSCALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.AnalogSystemWideCallIDExists);
                return false;
            }

            return true;
        }
    }
}
