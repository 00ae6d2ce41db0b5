/*
 * Assigns one chosen IP program system to each target radio and records a failed batch job entry
 * for every radio that cannot be handled. OnDoWork first checks once that the system still exists
 * on the server. If it does not, every radio gets a failure entry. Otherwise each radio is
 * reloaded from the server by its ID and assigned through the IP program system service, and the
 * returned radio and system are pushed into the view cache. Failures are reported as
 * BatchOperationJob records sharing JobContainerGuid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RadioType = Pritatro.CommonCPS.Server.CommonDBConstants.RadioType;
using Pritatro.CommonCPS.Common.CommonUtility;
using Radio = Pritatro.CommonCPS.Server.EntityModel.Radio;
using Pritatro.Common.CustomException;
using IPProgramSystem = Pritatro.CommonCPS.RadioManagement.UIModels.IPProgramSystem;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ApplyIPProgramSystemBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// Leaves TargetDevices and SelectedIPProgramSystem unset, so both must be assigned before
        /// the job runs, because OnDoWork reads SelectedIPProgramSystem.ID.Value and loops over
        /// TargetDevices.
        /// </summary>
        public ApplyIPProgramSystemBatchOp() 
            : base(null)
        {
        }

        public ApplyIPProgramSystemBatchOp(IList<RadioBase> radios, IPProgramSystem selectedSystem)
            : base(null)
        {
            // TargetDevices drives the work loop, while the same list is also set as SelectedItems
            // for the base class.
            this.TargetDevices = radios;
            this.SelectedIPProgramSystem = selectedSystem;
            this.SelectedItems = radios;
        }

        public IList<RadioBase> TargetDevices { get; set; }
        public IPProgramSystem SelectedIPProgramSystem { get; set; }

        public override JobType Type
        {
            get
            {
                return JobType.ApplyMNPProgrammableSystemJob;
            }
        }

        public override string JobName
        {
            get
            {
                return Resources.ApplyIPProgramSystemJobName;
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            
            // Checked once before the loop rather than per radio, so one missing system marks
            // every target radio as failed.
            bool IsIPPSExist = (ServerAccessor.GetInstance().GetIPProgramSystem(SelectedIPProgramSystem.ID.Value) != null);

            foreach (var virtualRadio in TargetDevices)
            {
                if (IsIPPSExist == false)
                {
                    // Failure entry for a radio when the system is missing: error code 0, the
                    // serial number as description, and empty parameters.
                    BatchOperationJob badJob = new BatchOperationJob();
                    badJob.JobStatus = JobStatus.Fail;
                    badJob.ErrorCode = 0;
                    badJob.JobDescription = virtualRadio.SerialNumber;
                    badJob.Parameters = string.Empty;
                    badJob.JobContainerUuid = JobContainerGuid;
                    ServiceContainer.Instance.IpProgramSystemService.AddBatchOperationJob(badJob);
                }
                else
                {
                    // Reloads the server radio by the UI model's ID, because the assignment call
                    // takes the server entity.
                    var radio = ServerAccessor.GetInstance().GetRadioByDeviceUuid(virtualRadio.ID.Value, true);
                    if (radio == null)
                    {
                        // A radio missing on the server gets its own failure entry with a fixed
                        // error code and the serial number as description.
                        BatchOperationJob badJob = new BatchOperationJob();
                        badJob.JobStatus = JobStatus.Fail;
                        badJob.ErrorCode = 2119;
                        badJob.JobDescription = virtualRadio.SerialNumber;
                        badJob.Parameters = string.Empty;
                        badJob.JobContainerUuid = JobContainerGuid;
                        ServiceContainer.Instance.IpProgramSystemService.AddBatchOperationJob(badJob);
                    }
                    else
                    {
                        try
                        {
                            // Returns a pair: Key is the updated radio and Value the updated IP
                            // program system. Either can be null, and only non-null ones are
                            // converted and sent to the view cache.
                            var modifedObject = ServiceContainer.Instance.IpProgramSystemService.AssignIPProgramSystemToRadio(JobContainerGuid, SelectedIPProgramSystem.ToEntity(), radio);
                            if (modifedObject.Key != null)
                            {
                                RadioBase modifiedRadio = ModelConverter.ToUiModel(modifedObject.Key, true, false);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { modifiedRadio });
                            }

                            if (modifedObject.Value != null)
                            {
                                IPProgramSystem modifedIPProgramSystem = ModelConverter.ToUiModel(modifedObject.Value);
                                ViewCacheNotifier.NotifyViewCacheUpdateItems<IPProgramSystem>(new List<IPProgramSystem> { modifedIPProgramSystem });
                            }
                        }
                        catch (CommonException ex)
                        {
                            // Only CommonException is caught here. Its code and message are
                            // copied, and its parameters are added only when exception data is
                            // present.
                            BatchOperationJob badJob = new BatchOperationJob();
                            badJob.JobStatus = JobStatus.Fail;
                            badJob.ErrorCode = ex.ErrorCode;
                            badJob.ErrorMessage = ex.Message;
                            if (ex.CommonExceptionData != null)
                            {
                                badJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                            }
                            badJob.JobContainerUuid = JobContainerGuid;
                            badJob.JobDescription = virtualRadio.SerialNumber;
                            ServiceContainer.Instance.IpProgramSystemService.AddBatchOperationJob(badJob);
                        }
                        // The count advances only when the radio was found, whether or not the
                        // assignment succeeded. For example, with 5 radios of which 1 is missing,
                        // progress ends at 4.
                        count++;
                        ReportProgress(count);
                    }
                }
            }
        }
    }
}
