/*
 * Gates editing, adding and deleting of SitesListItems records on the first LinkEstablishment
 * record's MTST_REPEATERTYPE being MSCONTROLLER, through the shared IsMaster_Precheck. Deletion is
 * further limited to the end of the list: a single delete must target the last RecNum, and a
 * multi-record delete must target exactly the last N RecNums, in any order. Both tail checks
 * compare RecNum with positions derived from the record count, so they hold only while RecNums run
 * from 0 to count-1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
namespace TALVINOR.RadioFeatures.Constraints.SitesListItems
{
    [ConstraintSettingClass("SitesListItems", ConstraintLevel.External)]
    public static class SitesListItemsExternal
    {
        [ReferSetAttribute("LinkEstablishment")]
        [HostNode("Editable", "LRNS_LCPRPTRRSVCHQTY")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID1")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID2")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID3")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID4")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID5")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID6")]
        public static bool ReservedWideAreaChannels_Editable(INode self)
        {
            // All six neighbour fields share this rule and are editable only on the controller.
            return IsMaster_Precheck(self);
        }

        [ReferSetAttribute("LinkEstablishment")]
        [HostNode("AddPrecheck", "RecSet")]
        public static bool SitesListItems_Add_Precheck(INode self)
        {
            return IsMaster_Precheck(self);
        }

        private static bool IsMaster_Precheck(INode self)
        {
            // Index 0 is read without a count check, so the LinkEstablishment set must hold at
            // least one record.
            INode linkEstablishmentRecord =
                self.GetRecSetOfTopLevel("LinkEstablishment")[0];
            String mtstrepeatertype =
                linkEstablishmentRecord.GetFieldNotNull<IListField>("MTST_REPEATERTYPE").Value;
            // Any repeater type other than MSCONTROLLER yields false.
            if (mtstrepeatertype != MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return false;
            }
            return true;
        }

        [ReferSetAttribute("LinkEstablishment")]
        [ReferSetAttribute("Sites")]
        [HostNode("DelMulPrecheck", "RecSet")]
        public static bool SitesListItems_DelMul_Precheck(INode self, IList<IRecord> delRecords)
        {
            const int DelSizeOne = 1;
            // The controller check runs first, so a non-controller configuration blocks deletion
            // whichever records are chosen.
            if (!IsMaster_Precheck(self))
            {
                return false;
            }
            IRecSet sitesListItemsRecSet = self.Cast<IRecSet>();
            // With 5 records and one deletion, only RecNum 4 passes.
            if (delRecords.Count == DelSizeOne)
            {
                IRecord delRecord = delRecords[0];
                int sitesListItemsCnt = 0;
                sitesListItemsCnt = Enumerable.Count<IRecord>(sitesListItemsRecSet);
                int lastDelRecNum = (sitesListItemsCnt - DelSizeOne);
                if (delRecord.RecNum == lastDelRecNum)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // An empty delRecords list also lands here; the loops then run zero times and the
                // result is true.
                return SitesListItems_DelMul_Precheck_MultiRecords(delRecords, sitesListItemsRecSet);
            }
        }

        /// <summary>
        /// Builds the expected tail positions count-1 down to count-N, sorts both lists and
        /// compares them pairwise. Example: with 5 records, deleting RecNums 4 and 3 gives expected
        /// [3,4] and actual [3,4], so true; deleting 4 and 2 gives [2,4] and fails at index 0.
        /// </summary>
        private static bool SitesListItems_DelMul_Precheck_MultiRecords
                            (IList<IRecord> delRecords, IRecSet sitesListItemsRecSet)
        {
            int delRowsCount = delRecords.Count;
            List<int> sitesListItemsNums = new List<int>();
            List<int> delRecNums = new List<int>();
            for (int index = 0; index < delRowsCount; index++)
            {
                // The count is re-read on each pass, but the set is not changed here, so each
                // entry is count-(index+1).
                sitesListItemsNums.Add(Enumerable.Count<IRecord>(sitesListItemsRecSet)
                                       - (index + 1));
            }
            sitesListItemsNums.Sort();

            for (int index = 0; index < delRowsCount; index++)
            {
                delRecNums.Add(delRecords[index].RecNum);
            }
            // Sorting both lists makes the result independent of selection order; duplicate
            // RecNums cannot match the distinct expected values.
            delRecNums.Sort();

            for (int index = 0; index < delRowsCount; index++)
            {
                if (sitesListItemsNums[index] != delRecNums[index])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
