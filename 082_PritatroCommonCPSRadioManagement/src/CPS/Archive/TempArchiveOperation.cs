/*
 * Opens a temporary archive through the same progress bar pipeline as the general case, but with
 * three workers: parse, open configuration and refresh UI, and no password or archive validation.
 * Success is read from the service after all workers run; an exception is passed to Fail and
 * reported as false.
 */
using System;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class TempArchiveOperation : ArchiveOperation
    {
        public TempArchiveOperation(
            ICpsInternalInstances cpsInternalInstances,
            OperationType opType,
            UserOperationType userOpType)
            : base(cpsInternalInstances, opType, userOpType)
        {           
        }
        public override bool Open()
        {          
            var progressBarService = this.CpsInternalInstances.ProgressBarService;         
            try
            {
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Parse_Progress),
                                       this.ParseGeneralFileWorker, null, false);       
                // Configuration opening follows parsing directly because this path has no
                // validation step between them.
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress),
                                       this.OpenConfigurationWorker, null, false);          
                // Only this last worker passes true, as in the general path.
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress),
                                       RefreshUiWorker, null, true);
                progressBarService.RunAllWorkers();
                return progressBarService.Successful;
            }
            catch (Exception ex)
            {
                progressBarService.Fail(ex);
                return false;
            }
        }
    }
}
