/*
 * Copies voice announcement files into the package management service's import folder, using a
 * progress-bar worker. ExecuteCmd takes the list of selected file paths, queues one worker and
 * reports true, or false once the service has been told of a failure. DoWork analyses each file to
 * find its package file and copies that file into the folder. Errors are collected per file and
 * the loop carries on. After the loop, a single exception lists every file that failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Command.CPS;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Globalization;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using IOPath = System.IO.Path;
using IOFile = System.IO.File;
using IODirectory = System.IO.Directory;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class ImportVoiceAnnouncementCommand : CpsCommandBase, IOperationType
    {
        private List<string> _selectedVaFileList;
        public OperationType OpType { get; } = OperationType.ImportVoiceAnnouncement;
        public UserOperationType UserOpType { get; } = UserOperationType.ImportVA;

        protected override object ExecuteCmd(params object[] paras)
        {
            // A null or empty parameter array throws before the progress bar service is touched. A
            // first parameter that is not a List<string> makes the cast below throw, also outside
            // the try block.
            if (paras == null || !paras.Any())
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.InvalidArgument, "paras");
            }

            IProgressBarService progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.SuccessfulMessage = Resources.CPS2_Import_VA_Successful;

            // Kept in a field because DoWork, which runs later on the worker, has no other way to
            // receive the list.
            _selectedVaFileList = (List<string>)paras[0];

            try
            {
                // The failure path does not throw: the exception goes to the progress bar service
                // and the command returns false.
                progressBarService.Add(ImportVaFiles());

                progressBarService.RunAllWorkers();
                return true;
            }
            catch (Exception e)
            {
                progressBarService.Fail(e);
                return false;
            }
        }

        private BackgroundWorkerItem ImportVaFiles()
        {
            // The progress context counts one item per selected file. Cancelling is turned off and
            // the bar is determinate.
            CpsProgressContext progressContext = new CpsProgressContext(_selectedVaFileList.Count)
            {
                Title = Resources.CPS2_Import_Title,
                IsSupportCancel = false,
                IsIndeterminate = false,
                Operation = UserOpType
            };

            // WorkerReportsProgress must be true, or the ReportProgress calls in DoWork would
            // throw.
            BackgroundWorker bgWorker = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
            };
            bgWorker.DoWork += DoWork;

            return new BackgroundWorkerItem(progressContext, bgWorker, "[Import VA Files]");
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            int count = 0;
            bool isErrorHappened = false;
            StringBuilder errorMessage = new StringBuilder();
            int failCount = 0;

            string destinationFolderPath = this.CpsInternalInstances.ServiceContainer.PackageManagementService.GetCpsVaImportPath();

            // The destination folder is created on demand before the loop, so the first copy does
            // not fail for a missing directory.
            if (!IODirectory.Exists(destinationFolderPath))
            {
                IODirectory.CreateDirectory(destinationFolderPath);
            }

            BackgroundWorker theBackgroundWokre = sender as BackgroundWorker;

            foreach (var item in _selectedVaFileList)
            {
                // The message numbers files from 1. The value reported is the number of files
                // already handled: with three files it is 0, 1 and 2, under messages 1 of 3, 2 of
                // 3 and 3 of 3.
                string message = string.Format(Resources.CPS2_Import_Progress, count + 1, _selectedVaFileList.Count);

                theBackgroundWokre?.ReportProgress(count, message);
                try
                {
                    var package = this.CpsInternalInstances.RadioFeatureOperation.AnalysisPackageInfo(item);

                    // A package with no RMFile or no RMFile URL counts as a failure for this file.
                    // The exception text includes the file path.
                    if (package == null || package.RMFile?.Url == null)
                    {
                        throw new LegacyCommonException(Resources.RMC_PM_CpsDidntReturnInfo + " " + string.Format(CultureInfo.CurrentCulture, Resources.RMC_PM_File0, item));
                    }
                    
                    string destFileName = IOPath.Combine(destinationFolderPath, IOPath.GetFileName(package.RMFile.Url));
                    // The destination keeps only the source file name and overwrite is on. Two
                    // packages whose files share a name therefore leave only the one copied last.
                    IOFile.Copy(package.RMFile.Url, destFileName, true);
                }
                catch (Exception ex)
                {
                    // Each failure adds a numbered entry with the file path and the full exception
                    // text. Files copied before or after a failure stay in the folder.
                    errorMessage.AppendLine((++failCount).ToString());
                    errorMessage.AppendLine(item);
                    errorMessage.AppendLine(ex.ToString());

                    isErrorHappened = true;
                }

                count++;
            }

            // One exception carries all collected errors, so the worker ends with an error even if
            // only one file failed.
            if (isErrorHappened)
            {
                throw new Cps2Exception(Cps2ErrorCodes.UnableToRead, errorMessage.ToString());
            }
        }
    }
}
