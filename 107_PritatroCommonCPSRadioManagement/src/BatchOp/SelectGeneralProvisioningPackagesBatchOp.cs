/*
 * Applies one general provisioning package to each selected radio through ServerAccessor, as a
 * background batch job. For every radio it builds a validation set from the radio's ID and its
 * RadioTimestamp. It then sends that set with the package's Uuid and Name and the OMA package
 * type. A returned summary is sent to the view cache as an update. A CommonException is stored as
 * a failed BatchOperationJob with the exception's code and message. Progress is reported after
 * each radio, and cancellation is checked first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class SelectGeneralProvisioningPackagesBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// This one package is applied to every radio; its Uuid and Name are sent on each call.
        /// </summary>
        private readonly GeneralPackage provisiongPackage;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="devices"></param>
        /// <param name="package"></param>
        public SelectGeneralProvisioningPackagesBatchOp(IList<RadioBase> devices, GeneralPackage package)
            : base(null)
        {
            // These are the radios that OnDoWork walks in order.
            SelectedItems = devices;
            provisiongPackage = package;
        }

        public override JobType Type
        {
            get { return JobType.SelectProvisiongPackage; }
        }

        public override string JobName
        {
            get { return Resources.SelectProvisioningPackageJobName; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int processedCount = 0;
            foreach (RadioBase radio in SelectedItems)
            {
                // This is for cancel.
                if (CancellationPending)
                {
                    // Returning here leaves the remaining radios without the package and records
                    // no jobs for them.
                    return;
                }
                try
                {
                    // The validation set is tied to the radio's ID and carries the RadioTimestamp
                    // the UI model holds, marked as a DateTimeCheck field for the server call.
                    ValidateEntitySet validateEntitySet = new ValidateEntitySet
                    {
                        RelatedObject = radio.ID
                    };
                    validateEntitySet.ValidateEntityList.Add(new ValidatedField(radio.ID.Value, ValidateFieldType.DateTimeCheck, radio.RadioTimestamp));
                    // The server call takes a list, so the single package is wrapped as a
                    // one-element list.
                    List<Guid> packageList = new List<Guid> { provisiongPackage.Uuid };
                    // The package type is always OMA here, whatever the package is.
                    RadioSummaryDTO summaryDto = ServerAccessor.GetInstance(true, false).ApplyGeneralPackagesToRadio(JobContainerGuid, radio.ID.Value, packageList, PackageType.OMA, provisiongPackage.Name, validateEntitySet);
                    // A null summary means no view cache update, but the radio still counts as
                    // processed.
                    if (summaryDto != null)
                    {
                        RadioBase ret = ModelConverter.ToUiModel(summaryDto, true, false);
                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { ret });
                    }
                }

                catch (CommonException commonException)
                {
                    BatchOperationJob job = new BatchOperationJob
                    {
                        ErrorCode = commonException.ErrorCode,
                        ErrorMessage = commonException.Message
                    };
                    // Exception parameters are turned into one string, and only when the exception
                    // carries data.
                    if (commonException.CommonExceptionData != null)
                    {
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);
                    }
                    job.JobStatus = JobStatus.Failure;
                    job.JobContainerUuid = JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
                }

                // The pre-increment makes the first radio report 1, and this runs after both a
                // success and a caught failure.
                ReportProgress(++processedCount);
            }
        }
    }
}
