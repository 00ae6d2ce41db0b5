/*
 * Decides whether the priority alert setting may be edited. PriorityAlert_Editable reads the
 * general settings' disable-all-tones flag, then looks for a scan item, and failing that a digital
 * RX group, whose first-priority member is not NONE. It allows editing only when such a member
 * exists and tones are not disabled.
 */
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Scan
{
    using Constraint = BL.Core.Interface.Constraints.Scan;
    using CP = Consts.ConstFieldName;

    [ConstraintSettingClass(ConstraintSettingNames.Scan, ConstraintLevel.Public)]
    public static class ScanExternal
    {
        [HostNode(Operations.Editable, Constraint.PriorityAlert_Editable_Targets)]
        [ReferSet(ReferSetNames.GeneralSettings)]
        [ReferSet(ReferSetNames.ScanItems)]
        [ReferSet(ReferSetNames.DigitalRXGroupList)]
        public static bool PriorityAlert_Editable(INode self)
        {
            var disableAllTonesEnabled = self.CreateGeneralSettingsFields().DisableAllTonesEnabled();
            var hasPriorityItem = false;
            var scanItemsGroups = self.GetRecSetOfTopLevel(ReferSetNames.ScanItems);
            var dmrScanGroupsList = self.GetRecSetOfTopLevel(ReferSetNames.DigitalRXGroupList);
            //If successfuly found a record then no need to iterate further
            foreach (var item in scanItemsGroups)
            {
                // The loop stops at the first scan item with a priority member. The digital RX
                // group list is searched only when no scan item has one, and its first-priority
                // field is compared with the same NONE key.
                if (item.GetFieldNotNull<IRefField>(CP.SP_PR1MEM).Value != Consts.SP_PR1MEM_Lov.NONE.Key)
                {
                    hasPriorityItem = true;
                    break;
                }
            }
            // do another check
            if (!hasPriorityItem && dmrScanGroupsList.Any(a => a.GetFieldNotNull<IRefField>(CP.RXTG_FIRSTPRIORITYMEMBERITEM).Value != Consts.SP_PR1MEM_Lov.NONE.Key))
            {
                hasPriorityItem = true;
            }

            // Example: tones not disabled with one scan item holding a priority member returns
            // true; the same data with tones disabled returns false.
            if (!disableAllTonesEnabled && hasPriorityItem)
            {
                return true;
            }
            return false;
        }
    }
}
