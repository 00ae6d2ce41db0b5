/*
 * Imports a list of TGSA records into the system given by a UUID by sending them to the TGSA
 * record service in pages. Each page is converted to server models and added in one call. The
 * records the service returns are pushed to the view cache, and progress is reported after each
 * page. A page that comes back short records a failure job and ends the run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Globalization;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Batch operation whose selected items are the records to add and whose system UUID is passed
    /// with every service call.
    /// </summary>
    public class AddTGSARecordBatchOp : AbstractBatchOp<PCRManageSystemTGSAInfo>
    {
        private readonly Guid systemUUID;

        /// <summary>
        /// Unlike most batch operations here, this one also needs the target system, so it is
        /// stored for IteratePages.
        /// </summary>
        public AddTGSARecordBatchOp(IList<PCRManageSystemTGSAInfo> tgsaRecords, Guid sysUUID) : base(null)
        {
            this.SelectedItems = tgsaRecords;
            this.systemUUID = sysUUID;
        }


        public override JobType Type
        {
            get { return JobType.ADD_TGSA_RECORDS; }
        }

        public override string JobName
        {
            get { return Resources.AddTGSARecordsBatchJob; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if(CancellationPending)
                return;

            // record total count
            var totalCount = this.SelectedItems.Count;

            // work out the page size
            var pagesize = totalCount/80;

            if (pagesize == 0)
            {
                pagesize = 1;
            }

            var service = ServiceContainer.Instance.TgsaRecordService;
            if (service != null)
                IteratePages(pagesize, service);
        }

        /// <summary>
        /// iterate the pages
        /// </summary>
        /// <param name="Pagesize"></param>
        /// <param name="service"></param>
        private void IteratePages(int Pagesize, ITgsaRecordService service)
        {
            // iterator the page count
            int itemIterated = 0;
            int pageindex = 0;

            // TG List is the first page of the list
            var tglist = this.SelectedItems.Skip(Pagesize*pageindex).Take(Pagesize).ToList();

            // Pages come from Skip/Take on the selected list, so the loop ends when the skip runs
            // past the end and the page is empty.
            while (tglist.Any())
            {
                if (CancellationPending)
                    return;

                var ret = service.AddTGSARecords(this.JobContainerGuid,
                    tglist.ConvertAll(x => ModelConverter.ToServerModel(x)), this.systemUUID);

                // return null if cancelled
                if (ret == null)
                    break;

                var resultList = ret.ConvertAll(x => ModelConverter.ToUiModel(x));
                // Returned records reach the view cache before the count check, so a partly
                // accepted page still shows what was added.
                ViewCacheNotifier.NotifyViewCacheAddItems(resultList);

                // Fewer returned records than sent is treated as the over-limit case. The failure
                // job describes the whole request by its total count, not by the page.
                if (ret.Count != tglist.Count)
                {
                    CommonException error = new LegacyCommonException(CommonErrorCode.PCR_ADD_TGSA_OVERLIMIT, "Can't add more than 40000 TGSA Records");
                    var para = error.CommonExceptionData == null ? null : error.CommonExceptionData.Paramters;

                    string description = string.Format(CultureInfo.CurrentCulture, "Add {0} TGSA record(s)", this.SelectedItems.Count);
                    var failureJob = BatchOpUtility.CreateFailureJob(this.JobContainerGuid,
                                        description, error, para);

                    service.AddBatchOperationJob(failureJob);

                    return;
                }

                // update the entity count by pageSize
                ++pageindex;
                itemIterated += tglist.Count;
                // Progress is the running total of records sent. For example, with page size 2 it
                // reports 2, 4, 6 and so on.
                this.ReportProgress(itemIterated);

                // Next Page
                tglist = this.SelectedItems.Skip(Pagesize * pageindex).Take(Pagesize).ToList();
            }
        }
    }
}
