/*
 * Opens an archive by registering five workers with the shared progress bar service and then
 * running them all: parse, password validation, archive validation, open configuration and UI
 * refresh. Open returns the service's Successful flag, or false if an exception escapes while
 * queuing or running, after handing that exception to the service's Fail method.
 */
using System;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class GeneralArchiveOperation : ArchiveOperation
    {
        #region IArchiveOperation Member

        public GeneralArchiveOperation(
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
                // Password and archive validation are added as two separate workers but reuse the
                // same validation progress text, so both steps show one label.
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Validate_Progress),
                                       this.ValidatePasswordWorker, null, false);

                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Validate_Progress),
                                       this.ValidateArchiveWorker, null, false);
                
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress),
                                       this.OpenConfigurationWorker, null, false);
               
                // This UI refresh worker is the only one added with true as its last argument;
                // every earlier worker passes false.
                progressBarService.Add(SetupProgressContext(Resources.CPS2_Open_Configuration_Progress),
                                       RefreshUiWorker, null, true);
                progressBarService.RunAllWorkers();
                return progressBarService.Successful;
            }
            catch (Exception ex)
            {
                // The exception goes to the progress service rather than propagating, so callers
                // only see false.
                progressBarService.Fail(ex);
                return false;
            }
        }

        #endregion
    }
}
