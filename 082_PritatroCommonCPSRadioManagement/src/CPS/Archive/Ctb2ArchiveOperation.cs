/*
 * Opens a CTB2 archive by queuing five steps on the shared progress bar service and then running
 * them. The steps are: parse the CTB2 file, check the product family and hash the password,
 * validate the device, build the configuration, refresh the UI. The result is the service's
 * Successful flag.
 */
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class Ctb2ArchiveOperation : ArchiveOperation
    {
        public IBackgroundWorkerHandler ParseCtb2Worker { get; set; }

        public Ctb2ArchiveOperation(ICpsInternalInstances cpsInternalInstances, OperationType opType, UserOperationType userOpType)
            : base(cpsInternalInstances, opType, userOpType)
        {
            ParseCtb2Worker = new ParseCtb2Worker(() => this);
        }

        public override bool Open()
        {
            var progressBarService = CpsInternalInstances.ProgressBarService;

            try
            {
                // The order matters: ParseCtb2Worker sets ArchiveGuid, which every later step
                // reads.
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Parse_Progress), ParseCtb2Worker, null, false);
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Validate_Progress), ValidatePasswordWorker, null, false);
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Validate_Progress), ValidateArchiveWorker, null, false);
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress), OpenConfigurationWorker, null, false);
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress), RefreshUiWorker, null, true);
                progressBarService.RunAllWorkers();
                return progressBarService.Successful;
            }
            catch (System.Exception e)
            {
                progressBarService.Fail(e);
                return false;
            }
        }
    }
}
