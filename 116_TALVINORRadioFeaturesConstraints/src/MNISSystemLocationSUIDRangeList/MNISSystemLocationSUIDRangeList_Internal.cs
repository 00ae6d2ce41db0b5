/*
 * Limits the SUID range maximum to a single span from the sibling minimum to the field's original
 * maximum, e.g. minimum 100 with original maximum 9999 gives [100, 9999].
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.MNISSystemLocationSUIDRangeList
{
    [ConstraintSettingClass("MNISSystemLocationSUIDRangeList", ConstraintLevel.Internal)]
    public static class MNISSystemLocationSUIDRangeList_Internal
    {
        [HostNode(NodeMission.RangeSection, "LOCATION_SUID_RANGE_MAX")]
        public static int[][] Max_RangeSection(INode self)
        {
            var minTempField = self.GetSibling("LOCATION_SUID_RANGE_MIN") as IIntegerField;
            return new[] { new[] { minTempField.Value, (self as IIntegerField).MaxOriginal } };
        }
    }
}
