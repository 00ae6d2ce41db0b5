/*
 * Cancels the last job of each selected radio on the server, one radio at a time, and stops early
 * if cancellation is requested. For each radio it builds a set of validated fields that covers the
 * radio and, when present, its last job and working codeplug. It sends that set with a summary
 * that names the radio. A non-null result refreshes that radio in the view cache, and progress is
 * reported after every radio.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ResourceRepository = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class CancelJobBatchOp : AbstractBatchOp<RadioBase>
    {
        public CancelJobBatchOp(IList<RadioBase> radioList)
            : base(null)
        {
            SelectedItems = radioList;
        }

        public override JobType Type => JobType.CancelJob;

        public override string JobName => ResourceRepository.Resources.CancelJob_BatchJobName;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var finishedStep = 0;
            foreach (var item in SelectedItems)
            {
                if (CancellationPending)
                {
                    break;
                }

                var radio = ModelConverter.ToServerModel(item);
                
                // The set is tied to the radio's Uuid and collects fields from each entity that
                // goes to the server with the cancel request.
                var validatedEntitySet = new ValidateEntitySet();
                validatedEntitySet.RelatedObject = radio.Uuid;
                validatedEntitySet.Type = ValidateFieldType.Valid;
                validatedEntitySet.ValidateEntityList = new List<ValidatedField>();
                Utility.AppendValidatedField(validatedEntitySet.ValidateEntityList, radio);

                if (radio.LastJobUuid != null)
                {
                    Utility.AppendValidatedField(validatedEntitySet.ValidateEntityList, radio.LastJob);
                }

                if (radio.WorkingCodeplugUuid != null)
                {
                    Utility.AppendValidatedField(validatedEntitySet.ValidateEntityList, radio.WorkingCodeplug); 
                }

                if (radio.LastJob != null)
                {
                    Utility.AppendValidatedField(validatedEntitySet.ValidateEntityList, radio.LastJob);
                }

                var radioSummary = new EntitySummary { Uuid = radio.Uuid };
                // When DeviceID is null or empty the serial number is used: DeviceID "" with
                // serial "ABC123" gives the name "ABC123".
                radioSummary.Name = string.IsNullOrEmpty(item.DeviceID) ? item.SerialNumber : item.DeviceID;

                var result = ServerAccessor.GetInstance(true).CancelJob(JobContainerGuid, radioSummary, validatedEntitySet);
                if (result != null)
                {
                    ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { ModelConverter.ToUiModel(result, true) });
                }

                // Progress counts every radio sent, whether or not the server returned a result.
                ++finishedStep;
                ReportProgress(finishedStep);
            }
        }
    }
}
