/*
 * Decides whether the priority scan alert field SC_PSCANALERTEN may be edited, using one general
 * setting and the priority members of two list sets. Editing is allowed only when RC_DISABLEALLT
 * in the first GeneralSettings record is false and at least one ScanItems or DigitalRXGroupList
 * record has a first priority member other than NONE.
 */
using BL.Core;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.Scan
{
    /// <summary>
    /// Constraint setting class for Scan
    /// </summary>
    [ConstraintSettingClass("Scan", ConstraintLevel.External)]
    public static class Scan_External
    {
        /// <summary>
        /// Determines the editable status of Priority Alert
        /// </summary>
        /// <param name="self">The current node</param>
        /// <returns>Whether is should be editable or not</returns>
        [ReferSet("GeneralSettings")]
        [ReferSet("ScanItems")]
        [ReferSet("DigitalRXGroupList")]
        [HostNode("Editable", "SC_PSCANALERTEN")]
        public static bool PriorityAlert_Editable(INode self)
        {
            IBoolField generalFeature = (self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DISABLEALLT")) as IBoolField;
            bool scanInSetCreation = false;
            IRecSet ScanItems = self.GetRecSetOfTopLevel("ScanItems");
            IRecSet DigitalRXGroupList = self.GetRecSetOfTopLevel("DigitalRXGroupList");
            // One scan list with a priority member is enough, so the loop stops at the first one
            // it finds.
            foreach (IRecord record in ScanItems)
            {
                IRefField priority1Field = ((IRefField)(record.GetField("SP_PR1MEM")));
                if (priority1Field.Value != SP_PR1MEM_Lov.NONE.Key)
                {
                    scanInSetCreation = true;
                    break;
                }
            }
            // The group lists are searched only when no scan list had a priority member. If both
            // sets are empty, the flag stays false and the field is not editable.
            if (!scanInSetCreation)
            {
                IRecord priority1Record = DigitalRXGroupList.FirstOrDefault(a => ((IRefField)a.GetField("RXTG_FIRSTPRIORITYMEMBERITEM")).Value != SP_PR1MEM_Lov.NONE.Key);

                if (priority1Record != null)
                {
                    scanInSetCreation = true;
                }
            }
            if (!generalFeature.Value && scanInSetCreation)
            {
                return true;
            }
            return false;
        }
    }
}
