/*
 * Copies a fixed set of TGSA fields from one source record onto every other selected record. The
 * field values are captured from the source once, in the constructor, as a list of field-type and
 * value pairs. OnDoWork then sends that same list with each target record to the TGSA record
 * service and pushes every returned record to the view cache as an update. Cancellation is checked
 * before each record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class CloneTGSARecordBatchOp : AbstractBatchOp<PCRManageSystemTGSAInfo>
    {
        /// <summary>
        /// Built once by PrepareTGSARecordsValue and shared by every clone call, so the order and
        /// set of fields is the same for each target.
        /// </summary>
        private List<KeyValuePair<TGSARecordFieldType, Object>> _SourceItemValue;
        private readonly PCRManageSystemTGSAInfo _SourceItem;

        public CloneTGSARecordBatchOp(IList<PCRManageSystemTGSAInfo> sacRecords,PCRManageSystemTGSAInfo sourceItem)
            : base(null)
        {
            this.SelectedItems = sacRecords;
            // One is subtracted because OnDoWork skips the record whose ID matches the source. The
            // progress count then ends at this total when the source is in the list.
            this.TotalItemCount = SelectedItems.Count - 1;//exclude the source item itself.
            _SourceItem = sourceItem;

            PrepareTGSARecordsValue(sourceItem);
        }

        public override JobType Type
        {
            get
            {
                return JobType.CLONE_TGSA_RECORDS;
            }
        }

        public override string JobName
        {
            get { return Resources.CloneTGSARecordsBatchJob; }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            int index = 0;

            // controller service
            var service = ServiceContainer.Instance.TgsaRecordService;
            // The service is looked up once before the loop. If it is null, no calls are made, but
            // progress still advances for each target.
            foreach (var tgsaRecord in this.SelectedItems)
            {
                // check cancelling status
                if (CancellationPending)
                    return;
                
                // Targets are matched to the source by ID only, so any selected record with the
                // source's ID is left untouched.
                if (tgsaRecord.ID != _SourceItem.ID)
                {
                    // clone fields
                    if (service != null)
                    {
                        var ret = service.CloneTGSARecordFields(this.JobContainerGuid, 
                                    ModelConverter.ToServerModel(tgsaRecord), _SourceItemValue);

                        // send to viewcache
                        if (ret != null)
                        {                            
                            var uiModel = ModelConverter.ToUiModel(ret);
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<PCRManageSystemTGSAInfo>() { uiModel });
                        }
                    }
                    // update index
                    index++;
                    ReportProgress(index);
                }
            }            
        }

        /// <summary>
        /// Prepare the source value for the clone data 
        /// </summary>
        /// <param name="sourceItem"></param>
        private void PrepareTGSARecordsValue(PCRManageSystemTGSAInfo sourceItem)
        {
            // Holds four pairs: site, queue priority under TGSA_INDEX, priority monitor and
            // preempt.
            _SourceItemValue = new List<KeyValuePair<TGSARecordFieldType, object>>();

            // An empty site UUID is sent as a null value rather than Guid.Empty, so the service
            // gets no site instead of an all-zero ID.
            if (sourceItem.TGSASiteSelUuid != Guid.Empty)
            {
                _SourceItemValue.Add(new KeyValuePair<TGSARecordFieldType, object>(TGSARecordFieldType.TGSASITE_ID, sourceItem.TGSASiteSelUuid));
            }
            else
            {
                _SourceItemValue.Add(new KeyValuePair<TGSARecordFieldType, object>(TGSARecordFieldType.TGSASITE_ID, null));    
            }
            _SourceItemValue.Add(new KeyValuePair<TGSARecordFieldType, object>(TGSARecordFieldType.TGSA_INDEX, sourceItem.QueuePriority));
            _SourceItemValue.Add(new KeyValuePair<TGSARecordFieldType, object>(TGSARecordFieldType.TGSA_MONITOR, sourceItem.PriorityMonitor));
            _SourceItemValue.Add(new KeyValuePair<TGSARecordFieldType, object>(TGSARecordFieldType.TGSA_PREEMPT, sourceItem.TG_Preempt));         
        } 
    }
}
