/*
 * Limits the SUID range maximum to one section that starts at the sibling minimum's current value
 * and ends at the maximum field's MaxOriginal.
 */
using System.Linq;

using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.Constraints.MNISSystemLocationSUIDRangeList
{
    [ConstraintSettingClass("MNISSystemLocationSUIDRangeList", ConstraintLevel.Internal)]
    public static class MnisSystemLocationSuidRangeListInternal
    {
        #region Rang_section
        [HostNode("RangeSection", "LOCATION_SUID_RANGE_MAX")]
        public static int[][] Max_RangeSection(INode self)
        {
            IIntegerField maxField = self.Cast<IIntegerField>();
            IIntegerField minField = self.GetSiblingNotNull<IIntegerField>("LOCATION_SUID_RANGE_MIN");

            int[][] range = new int[1][];
            // For example, a minimum of 100 and a MaxOriginal of 65535 give {{100, 65535}}.
            range[0] = new int[2] { minField.Value, maxField.MaxOriginal };
            return range;
        }
        #endregion
    }
}
