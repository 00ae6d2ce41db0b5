/*
 * Completes the job for a batch of radios in the background. Each selected UI radio is converted
 * to a server model, CompleteJob is called for it under the shared job container, and any radio
 * the server returns is pushed into the view cache. Progress is a running count, and cancellation
 * is checked between radios.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using CBD = Pritatro.CommonCPS.Server.CommonDBConstants;
using Radio = Pritatro.CommonCPS.Server.EntityModel.Radio;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class CompleteJobBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// The list is used as given, so its order is the order in which jobs are completed.
        /// </summary>
        public CompleteJobBatchOp(IList<RadioBase> rds) : base(null)
        {
            SelectedItems = rds;
        }

        public override CBD.JobType Type
        {
            get { return CBD.JobType.BatchCompleteJob; }
        }

        public override string JobName
        {
            get { return Resources.CompleteRadioBatchJob; }
        }

        public override bool IsSafe { get { return true; } }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Business", "CI2008:UseBaseWorkerMethodsInDoWorkHandlers", Justification = "<Delegating By Design>")]
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var exCount = 0;

            // Every radio is converted before any server call, so a conversion failure stops the
            // batch before any job is completed.
            IList<Radio> radios = new List<Radio>();
            foreach (var model in SelectedItems)
            {
                var serverModel = ModelConverter.ToServerModel(model);
                radios.Add(serverModel);
            }
            foreach (var rd in radios)
            {
                // Cancellation is only checked between radios, and radios already sent are not
                // undone here.
                if (CancellationPending)
                {
                    return;
                }

                var fieldSet = new Server.EntityModel.ValidateEntitySet();
                fieldSet.RelatedObject = rd.Uuid;
                fieldSet.Type = CBD.ValidateFieldType.CompleteJobField;
                fieldSet.ValidateEntityList = new List<Server.EntityModel.ValidatedField>();

                var summary = new Server.EntityModel.EntitySummary();
                summary.Uuid = rd.Uuid;
                // The summary name falls back to the serial number when DeviceID is null or empty;
                // for example, an empty DeviceID with serial ABC gives ABC.
                summary.Name = string.IsNullOrEmpty(rd.DeviceID) ? rd.SerialNumber : rd.DeviceID;

                var newrad = ServerAccessor.GetInstance(true, false).CompleteJob(JobContainerGuid, summary, fieldSet);

                if (newrad != null)
                {
                    ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>() {newrad.ToUiModel(true, false)});
                }

                // The count rises even when the server returns null; after three radios the
                // reported value is 3, not a percentage.
                ++exCount;
                ReportProgress(exCount);
            }
        }
    }
}
