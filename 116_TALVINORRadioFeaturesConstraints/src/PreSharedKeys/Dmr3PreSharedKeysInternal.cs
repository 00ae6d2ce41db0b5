/*
 * Record-set validity check for DMR3PreSharedKeys. It reads the sibling DMR3PSKDATA_TLSPSK_FLAG
 * list field and hands it, with the set, to PreSharedKeysHelper, which requires at least one key
 * when the flag is SECURE.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.PreSharedKeys
{
    [ConstraintSettingClass("DMR3PreSharedKeys", ConstraintLevel.External)]
    public static class Dmr3PreSharedKeysInternal
    {
        [HostNode(ConstraintConsts.HostNodeId.VALID, "RecSet")]
        [ReferSet("DMR3PreSharedKeys", Optional = true)]
        [ConsException(Source = ConsExceptionType.SourceFeatureFallback)]
        public static bool PreSharedKeys_RecordSetValid(INode self)
        {
            var secureFlag = self.GetSiblingNotNull<IListField>(DMR3PSKDATA_TLSPSK_FLAG.ItemName);
            return PreSharedKeysHelper.PreSharedKeys_RecordSetValid(self, secureFlag);
        }
    }
}
