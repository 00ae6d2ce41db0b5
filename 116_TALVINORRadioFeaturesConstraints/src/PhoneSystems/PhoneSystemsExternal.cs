/*
 * External validity checks for the access and deaccess DTMF codes of PhoneSystems, one method per
 * product group, each bound to both fields. The three VALID methods accept any value on a model
 * that DeviceRelatedUtil.IsDisplay accepts, and otherwise require a non-empty code. They differ
 * only in product group and, for the P25 variant, in error code. The PRECHECK variant applies the
 * same rule to the incoming value, trims whitespace first, and posts a warning instead of an
 * invalid error.
 */
using BL.Core.Interface;
using JetBrains.Annotations;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PhoneSystems
{
    [ConstraintSettingClass("PhoneSystems", ConstraintLevel.External)]
    public static class PhoneSystemsExternal
    {
        #region Constraint method about field DTMFCLELL_AccCode and DTMFCLELL_DeAccCode

        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.DP4800eOr4600eOrPRO7X50With3_4)]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "DTMFCLELL_ACCCODE")]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "DTMFCLELL_DEACCCODE")]
        [ReferSet("VirtualRadioModel")]
        [UsedImplicitly]
        public static bool AccessCode_Par_Valid(INode self)
        {
            // Example: on a non-display model, an empty code sends PreCheckInvalidMsg and returns
            // false. On a display model the code is never read, because && stops after the first
            // operand.
            if (!DeviceRelatedUtil.IsDisplay(DeviceRelatedUtil.GetVirtualRadioModelSet(self)) && !DTMFCode_Valid_HasValue(self))
            {
                self.SendInvalidError(CPSErrorCodes.PreCheckInvalidMsg);
                return false;
            }
            return true;
        }

        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.DMO)]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "DTMFCLELL_ACCCODE")]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "DTMFCLELL_DEACCCODE")]
        [ReferSet("VirtualRadioModel")]
        [UsedImplicitly]
        public static bool AccessCode_Mat_Valid(INode self)
        {
            // Same rule as AccessCode_Par_Valid, registered for the DMO product group.
            if (!DeviceRelatedUtil.IsDisplay(DeviceRelatedUtil.GetVirtualRadioModelSet(self)) && !DTMFCode_Valid_HasValue(self))
            {
                self.SendInvalidError(CPSErrorCodes.PreCheckInvalidMsg);
                return false;
            }
            return true;
        }

        private static bool DTMFCode_Valid_HasValue(INode self)
        {
            // Only null or empty fails here; unlike the pre-check, a stored code made of spaces
            // counts as having a value.
            var dtmfCodeStr = self.Cast<IStrField>().Value;
            return string.IsNullOrEmpty(dtmfCodeStr) == false;
        }

        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.P25TrunkedPH2OrP25Con)]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "DTMFCLELL_ACCCODE")]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "DTMFCLELL_DEACCCODE")]
        [ReferSet("VirtualRadioModel")]
        [UsedImplicitly]
        public static bool AccessCode_Pho_Valid(INode self)
        {
            // Same rule as the other VALID methods, for the P25 product group, but it sends the
            // analog DTMF code error instead of PreCheckInvalidMsg.
            if (!DeviceRelatedUtil.IsDisplay(DeviceRelatedUtil.GetVirtualRadioModelSet(self)) && !DTMFCode_Valid_HasValue(self))
            {
                self.SendInvalidError(CPSErrorCodes.PR_UI_2062_ERROR_INVALID_ANALOG_DTMFCODE);
                return false;
            }
            return true;
        }

        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.SubscriberNonP25)]
        [HostNode(ConstraintConsts.HostNodeId.PRECHECK_4_SETVALUE, "DTMFCLELL_ACCCODE")]
        [HostNode(ConstraintConsts.HostNodeId.PRECHECK_4_SETVALUE, "DTMFCLELL_DEACCCODE")]
        [ReferSet("VirtualRadioModel")]
        [UsedImplicitly]
        public static bool AccessCode_Subscriber_PreCheckValue(INode self, string value)
        {
            // The value is trimmed before the emptiness test, so a value of spaces is refused here
            // even though DTMFCode_Valid_HasValue would accept it once stored.
            if (!DeviceRelatedUtil.IsDisplay(DeviceRelatedUtil.GetVirtualRadioModelSet(self)) && string.IsNullOrEmpty(value.Trim()))
            {
                self.PostVolatileMessage(MessageLevel.Warning, CPSErrorCodes.PR_UI_2062_ERROR_INVALID_ANALOG_DTMFCODE);
                return false;
            }
            return true;
        }

        #endregion
    }
}
