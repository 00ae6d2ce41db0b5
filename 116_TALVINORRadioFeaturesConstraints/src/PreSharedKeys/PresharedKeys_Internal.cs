/*
 * Two record-set validity checks, one at external level for the DMR3 set and one at internal level
 * for the plain set, each fetch a sibling list field and pass it with the node to
 * PreSharedKeysHelper, so both sets apply one shared rule and differ only in the id of the flag
 * field they look up.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.PreSharedKeys
{
    [ConstraintSettingClass("DMR3PreSharedKeys", ConstraintLevel.External)]
    public static class DMR3PreSharedKeys_Internal
    {
        [HostNode("Valid", "RecSet")]
        [ReferSet("DMR3PreSharedKeys", Optional = true)]
        [ConsException(Source = ConsExceptionType.SourceConstraint)]
        public static bool PreSharedKeys_RecordSetValid(INode self)
        {
            // Only this sibling id differs from the internal-level check below; the validation
            // rule itself lives in the helper.
            IListField currentListItem = self.GetSibling<IListField>("DMR3PSKDATA_TLSPSK_FLAG");
            return PreSharedKeysHelper.PreSharedKeys_RecordSetValid(self, currentListItem);
        }
    }

    [ConstraintSettingClass("PreSharedKeys", ConstraintLevel.Internal)]
    public static class PreSharedKeys_Internal
    {
        [HostNode("Valid", "RecSet")]
        [ReferSet("PreSharedKeys")]
        public static bool PreSharedKeys_RecordSetValid(INode self)
        {
            // Same delegation as the DMR3 check, using the unprefixed flag field id.
            IListField currentListItem = self.GetSibling<IListField>("PSKDATA_TLSPSK_FLAG");
            return PreSharedKeysHelper.PreSharedKeys_RecordSetValid(self, currentListItem);
        }
    }
}
