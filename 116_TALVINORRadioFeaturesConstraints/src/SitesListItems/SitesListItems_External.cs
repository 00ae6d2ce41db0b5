/*
 * Gates adding records, deleting several records, and editing the neighbor and reserved-channel
 * fields in the SitesListItems record set on one shared check, IsMaster_Precheck, which reads the
 * repeater type from the first LinkEstablishment record. Deletion adds a position rule after that
 * check: only a block of records at the end of the list may be removed, so the remaining records
 * keep their numbers from 0 upward.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.SitesListItems
{
	/// <summary>
	/// constraints of SitesListItems!
	/// </summary>
	/// <remarks>
	/// Response for data outward effect
	/// </remarks>
	[ConstraintSettingClass("SitesListItems", ConstraintLevel.ExternalSubset)]
    public static class SitesListItems_External
    {
        #region BR_LRNS_FIELDS_EDITABLE
        /// <summary>
        /// Member Reserved Wide Area Channels editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "LRNS_LCPRPTRRSVCHQTY")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID1")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID2")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID3")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID4")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID5")]
        [HostNode("Editable", "LRNS_LCPRPTNBSTID6")]
        [ReferSet("LinkEstablishment")]
        public static bool ReservedWideAreaChannels_Editable(INode self)
        {
            // All seven hosted fields share this result, so they lock and unlock together as the
            // repeater type changes.
            return IsMaster_Precheck(self);
        }
        #endregion

        #region DATESET
        #region SitesListItems_Add_Precheck
        /// <summary>
        /// EXT-0, record the record add
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("LinkEstablishment")]
        public static bool SitesListItems_Add_Precheck(INode self)
        {
            return IsMaster_Precheck(self);
        }
        #endregion

        /// <summary>
        /// Returns true only when MTST_REPEATERTYPE in record 0 of the LinkEstablishment top-level
        /// set equals the MSCONTROLLER key; every other value gives false.
        /// </summary>
        private static bool IsMaster_Precheck(INode self)
        {
            // if TubSiteType is not master, return false. each tub has only one master site!
            if (((IListField)self.GetRecSetOfTopLevel(
                "LinkEstablishment")[0].GetField(
                "MTST_REPEATERTYPE")).Value != MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return false;
            }
            return true;
        }

        #region SitesListItems_DelMul_Precheck
        /// <summary>
        /// EXT-3, one or more delected records can't exist in the middle of
        /// avaliable records.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="delRecords"></param>
        /// <returns></returns>
        [HostNode("DelMulPrecheck", "RecSet")]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Sites")]
        public static bool SitesListItems_DelMul_Precheck(INode self, IList<IRecord> delRecords)
        {
            // A non-master configuration refuses any deletion before record positions are
            // examined.
            if (!IsMaster_Precheck(self))
            {
                return false;
            }
            IRecSet sitesList = (IRecSet)self;
            // A single record may be deleted only if its RecNum is the last index, since RecNum is
            // treated as 0-based here: with 5 records RecNum 4 passes, while RecNum 2 falls
            // through to the final false.
            if (delRecords.Count == 1)
            {
                IRecord selRecord = delRecords[0];
                int totalCount = 0;
                totalCount = sitesList.Count();
                // the selRecord IS the last record.
                if (selRecord.RecNum == totalCount - 1)
                {
                    return true;
                }
            }
            else
            {
                // An empty delRecords list also lands in this branch, builds two empty lists,
                // makes no comparisons and returns true.
                int recCnt = delRecords.Count;
                List<int> recListWeShouldDe = new List<int>();
                List<int> recListUserSelected = new List<int>();
                for (int i = 0; i < recCnt; i++)
                {
                    // The expected RecNums are the last recCnt indexes: with 6 records and 2
                    // selected this yields 5 and 4, which sort to 4, 5.
                    recListWeShouldDe.Add(sitesList.Count() - (i + 1));
                }
                recListWeShouldDe.Sort();

                for (int i = 0; i < recCnt; i++)
                {
                    recListUserSelected.Add(delRecords[i].RecNum);
                }
                // Sorting both lists makes the pairwise comparison independent of selection order;
                // selecting 5 and 4 passes, while selecting 3 and 5 fails at the first pair
                // because 3 is not 4.
                recListUserSelected.Sort();
                for (int i = 0; i < recCnt; i++)
                {
                    if (recListWeShouldDe[i] != recListUserSelected[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion
        #endregion
    }

}
