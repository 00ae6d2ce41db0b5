using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class XctbArchiveOperation : ArchiveOperation
    {
        public IBackgroundWorkerHandler ParseXctbWorker { set; get; }

        public XctbArchiveOperation(ICpsInternalInstances cpsInternalInstances, OperationType opType, UserOperationType userOpType)
            : base(cpsInternalInstances, opType, userOpType)
        {
            // The worker gets a lambda returning this operation, so it reads the parent's FilePath
            // and sets ArchiveGuid on it.
            ParseXctbWorker = new ParseXctbWorker(() => this);
        }

        /// <summary>
        /// Opens an XCTB archive by queueing five workers on the progress bar service and running
        /// them all.
        /// </summary>
        public override bool Open()
        {
            var progService = CpsInternalInstances.ProgressBarService;
            try
            {
                // Parsing is queued first; it sets ArchiveGuid on this operation for the
                // validation and configuration workers.
                progService.Add(SetupProgressContext(Resources.CPS2_Open_Parse_Progress), ParseXctbWorker);
                progService.Add(SetupProgressContext(Resources.CPS2_Open_Validate_Progress), ValidatePasswordWorker);
                progService.Add(SetupProgressContext(Resources.CPS2_Open_Validate_Progress), ValidateArchiveWorker);
                progService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress), OpenConfigurationWorker);
                progService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress), RefreshUiWorker, null, true);
                progService.RunAllWorkers();
                // The result is the service's own success flag after all workers ran.
                return progService.Successful;
            }
            catch (Exception ex)
            {
                // Any exception while queueing or running is reported through the service's Fail
                // and turned into false instead of propagating.
                progService.Fail(ex);
                return false;
            }
        }
    }
}
