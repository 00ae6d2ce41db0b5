/*
 * Internal constraints for PreSharedKeys. The record-set check and the per-key value check both
 * take the PSKDATA_TLSPSK_FLAG field and defer to PreSharedKeysHelper. The value check is
 * registered for normal program mode only, and it passes every value while the default context is
 * in CPS upgrade mode.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using JetBrains.Annotations;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.PreSharedKeys
{
    [ConstraintSettingClass("PreSharedKeys", ConstraintLevel.Internal)]
    public static class PreSharedKeysInternal
    {
        [HostNode(ConstraintConsts.HostNodeId.VALID, "RecSet")]
        public static bool PreSharedKeys_RecordSetValid(INode self)
        {
            var secureFlag = self.GetSiblingNotNull<IListField>(PSKDATA_TLSPSK_FLAG.ItemName);
            return PreSharedKeysHelper.PreSharedKeys_RecordSetValid(self, secureFlag);
        }

        [HostNode(ConstraintConsts.HostNodeId.VALID, PSKDATA_PSKDATA.ItemName, ProgramModes.Normal)]
        [UsedImplicitly]
        public static bool PreSharedKeyValue_Valid(INode self)
        {
            if (BllContext.DefaultContext.IsCpsUpgradeMode())
            {
                return true;
            }

            // The flag is looked up as a sibling of the record set that contains the key, the same
            // place the set check reads it from.
            var secureFlag = self.RecSet.GetSiblingNotNull<IListField>(PSKDATA_TLSPSK_FLAG.ItemName);
            return PreSharedKeysHelper.PreSharedKey_ValueIsValid(self, secureFlag);
        }
    }
}
