/*
 * Adds TGSA records to a system as a batch job from a list of talkgroup entries. The constructor
 * parses the system ID, drops repeated talkgroup IDs and those the service already holds for that
 * system, and hands the filtered list back through the ref parameter. OnDoWork sends the remaining
 * entries to the TGSA record service, adds what was stored to the view cache, and files a failure
 * job when fewer were stored than selected.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportTGSARecordsFromContactsBatchOp : AbstractBatchOp<PCRManageSystemTGSAInfo>
    {
        public ObservableCollection<KeyValuePair<string, int>> Talkgroups { get; private set; }
        public Guid SystemID { get; private set; }

        /// <summary>
        /// Field initializers run before the constructor body, so the service is ready when the
        /// constructor filters against it.
        /// </summary>
        private readonly ITgsaRecordService service = Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceContainer.Instance.TgsaRecordService;

        public ImportTGSARecordsFromContactsBatchOp(ref IList<PCRManageSystemTGSAInfo> tgsa, string sysid) : base(null)
        {
            // Must precede the filtering, which looks up existing records by SystemID; a null or
            // malformed sysid makes the Guid constructor throw.
            SystemID = new Guid(sysid);
            // The caller's variable is replaced with the filtered list, so the caller sees the
            // same items this job will add.
            tgsa = FilterDuplicatedTalkgroupIDs(tgsa);
            SelectedItems = tgsa;
        }

        public override CommonDBConstants.JobType Type
        {
            get
            {
                return CommonDBConstants.JobType.UPLOAD_TGSA_RECORDS;
            }
        }

        public override string JobName
        {
            get { return Resources.AddTGSARecordsBatchJob; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (CancellationPending)
                return;

            // FilterDuplicatedTalkgroupIDs returns a List, so this cast yields the filtered items.
            List<PCRManageSystemTGSAInfo> selectedTGSARecords = this.SelectedItems as List<PCRManageSystemTGSAInfo>;
            List<TGSARecord> addedRecords = service.AddTGSARecords(JobContainerGuid, selectedTGSARecords.ConvertAll<TGSARecord>(x => ModelConverter.ToServerModel(x)), SystemID);
            if (addedRecords != null)
            {
                // notify presentation layer to add prepared in DB records (maybe only some of them)
                ViewCacheNotifier.NotifyViewCacheAddItems(addedRecords.ConvertAll(x => ModelConverter.ToUiModel(x)));
                // A partial add is detected by count: with 10 selected and 6 stored, the view gets
                // the 6 and a failure job named Add 6 TGSA record(s) is filed.
                if (addedRecords.Count != SelectedItems.Count)
                {
                    //add fail job for the rest failed records
                    CommonException ex = new LegacyCommonException(CommonErrorCode.ExceedMaxTgsaRecordsCount, "Can't add more than 40000 TGSA Records");
                    string[] parameters = null;
                    if (ex.CommonExceptionData != null)
                        parameters = ex.CommonExceptionData.Paramters;
                    string failedJobName = string.Format(CultureInfo.CurrentCulture, "Add {0} TGSA record(s)", addedRecords.Count);
                    BatchOperationJob failJob = BatchOpUtility.CreateFailureJob(JobContainerGuid, failedJobName, ex, parameters);
                    service.AddBatchOperationJob(failJob);
                }
            }
        }

        protected IList<PCRManageSystemTGSAInfo> FilterDuplicatedTalkgroupIDs(IList<PCRManageSystemTGSAInfo> selectedTalkgroups)
        {
            List<PCRManageSystemTGSAInfo> lstFilterdItems = new List<PCRManageSystemTGSAInfo>();
            foreach (PCRManageSystemTGSAInfo itm in selectedTalkgroups)
            {
                // Keeps only the first entry for each talkgroup ID; later entries with the same ID
                // are dropped.
                if (lstFilterdItems.Any(a => a.TalkGroupID == itm.TalkGroupID))
                    ;
                else
                {
                    // Entries whose talkgroup ID already has a record in this system are dropped
                    // too, costing one service query per candidate; for input IDs 5, 7, 5 with 7
                    // stored, only the first 5 remains.
                    if (GetExistingRecord(this.SystemID, itm.TalkGroupID) != null)
                        ;
                    else
                    {
                        lstFilterdItems.Add(itm);
                    }
                }
            }
            return lstFilterdItems;
        }

        /// <summary>
        /// Returns the first stored record for the talkgroup, or null when the service returns null
        /// or an empty list.
        /// </summary>
        protected TGSARecord GetExistingRecord(Guid sysID, int groupId)
        {
            TGSARecord talkGroup=null;
            List<TGSARecord> lstTalkgroupname = service.GetTGSARecordsByTalkGroupID(sysID, groupId);
            if (lstTalkgroupname != null)
            {
                talkGroup = lstTalkgroupname.FirstOrDefault();
            }
            return talkGroup;
        }

    }
}
