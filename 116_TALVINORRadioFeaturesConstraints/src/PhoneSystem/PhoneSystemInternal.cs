/*
 * Internal constraints for the PhoneSystem set, plus a pre-set check on the repeater deaccess
 * code. The preconfigured call type and call ID are tied to the pre-config enable flag and to the
 * all-system call flag. The call type may take the DGTLALLSYSCALL item only when
 * BRPC_PHONEALLCALLEN on the parent record is true. The call ID is editable only when preconfig is
 * enabled and that item is not chosen.
 */
using BL.Core.Interface;
using JetBrains.Annotations;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.PhoneSystem.Assist;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.PhoneSystem
{
    [ConstraintSettingClass("PhoneSystem", ConstraintLevel.Internal)]
    public static class PhoneSystemInternal
    {
        #region Constraint methods about field BRPC_DPPPRECFGCALLTYPE

        [HostNode(ConstraintConsts.HostNodeId.VALID_ITEM, BRPC_DPPPRECFGCALLTYPE.ItemName)]
        [UsedImplicitly]
        public static bool PreConfig_CallType_Valid(INode self, string value)
        {
            var brpcDppPreconfigCallType = value;
            // Only the DGTLALLSYSCALL item is restricted; any other item is valid here.
            if (brpcDppPreconfigCallType == BRPC_DPPPRECFGCALLTYPE_Lov.DGTLALLSYSCALL.Key)
            {
                var dgtlAllSysCallEnabled = self.Parent.GetFieldNotNull<IBoolField>(BRPC_PHONEALLCALLEN.ItemName);
                // The error is sent and then the flag's own value is returned, so a false flag
                // both reports the error and rejects the item.
                if (dgtlAllSysCallEnabled.Value == false)
                {
                    self.SendInvalidError(CPSErrorCodes.PR_UI_2061_ERROR_INVALID_DGTLALLSYSCALL_NOTALLOWED);
                }
                return dgtlAllSysCallEnabled.Value;
            }
            return true;
        }

        [HostNode(ConstraintConsts.HostNodeId.EDITABLE, BRPC_DPPPRECFGCALLTYPE.ItemName)]
        [UsedImplicitly]
        public static bool CallType_Editable(INode self)
        {
            // The call type is editable only while the sibling BRPC_DPPPRECFGEN flag is true.
            var brpcDppPreconfigEnable = self.GetSiblingNotNull<IBoolField>(BRPC_DPPPRECFGEN.ItemName);
            return brpcDppPreconfigEnable.Value;
        }

        [HostNode(ConstraintConsts.HostNodeId.EDITABLE, BRPC_DPPPRECFGCALLID.ItemName)]
        [UsedImplicitly]
        public static bool CallID_Editable(INode self)
        {
            var brpcDppPreconfigEnable = self.GetSiblingNotNull<IBoolField>(BRPC_DPPPRECFGEN.ItemName);
            var brpcDppPreconfigCallType = self.GetSiblingNotNull<IListField>(BRPC_DPPPRECFGCALLTYPE.ItemName);

            // Example: with enable true and call type DGTLALLSYSCALL this gives false, so the ID
            // is locked; with enable true and any other type it gives true.
            return brpcDppPreconfigEnable.Value &&
                   brpcDppPreconfigCallType.Value != BRPC_DPPPRECFGCALLTYPE_Lov.DGTLALLSYSCALL.Key;
        }

        #endregion
        #region Constraint methods about field DTMFCLELL_DEACCCODE
        [HostNode(ConstraintConsts.HostNodeId.PRECHECK_4_SETVALUE, "DTMFCLELL_DEACCCODE")]
        [UsedImplicitly]
        public static bool AccessCode_Repeater_PreCheckValue(INode self, string value)
        {
            // Whitespace-only input counts as empty: a value of spaces is refused with a volatile
            // warning rather than an invalid error, and the method returns false.
            if (string.IsNullOrEmpty(value.Trim()))
            {
                self.PostVolatileMessage(MessageLevel.Warning, CPSErrorCodes.PR_UI_2061_ERROR_INVALID_RPT_ACCESSCODE);
                return false;
            }
            return true;
        }
        #endregion
    }
}
