/*
 * Drives the clear-old-data popup. The clear command asks the local service to clear legacy data
 * and switches the shared context from the confirm box to the progress display. A background
 * worker, started in the constructor, polls the service for progress reports and sends each one
 * through ReportProgress. workerThread_ProgressChanged writes each report into the context on the
 * context captured by RunWorkerAsync, so the polling thread never updates the context itself.
 * Polling ends when a report says Completed or when Close sets the closing flag.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Microsoft.Practices.Prism.Events;
using System.ComponentModel;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class ClearDataViewModel : PopoupViewModelBase
    {
        #region Fields
        private readonly IPcrLocalService _pcrLocalService;
        public ClearOldDBContext ClearOldDBContext { get; set; }
        private bool windowClosing;
        /// <summary>
        /// Delay between polls in seconds; 3 gives a sleep of 3000 ms per round.
        /// </summary>
        private readonly int waitSecondsPerRound = 3;
        #endregion

        public ClearDataViewModel(IEventAggregator eventAggregator, IPcrLocalService pcrLocalService, ICommandHandler commandHandler, ClearOldDBContext context)
            : base(eventAggregator, commandHandler)
        {
            _pcrLocalService = pcrLocalService;
            ClearOldDBContext = context;

            ClearDataCommand = new DelegateCommand(ClearData);

            // Polling starts as soon as the view model is built, before the user confirms, so the
            // context shows the service's current progress from the first report.
            BackgroundWorker workerThread = new BackgroundWorker
            {
                WorkerSupportsCancellation = true,
                WorkerReportsProgress = true
            };
            workerThread.DoWork += workerThread_DoWork;
            workerThread.ProgressChanged += workerThread_ProgressChanged;
            workerThread.RunWorkerCompleted += (sender, e) =>
            {
                workerThread.Dispose();
            };

            workerThread.RunWorkerAsync();
        }

        public DelegateCommand ClearDataCommand { get; private set; }

        private void ClearData()
        {
            _pcrLocalService.ClearLegacyData();
            this.ClearOldDBContext.DisplayClearDataConfirmBox = false;
            this.ClearOldDBContext.DisplayClearDataProgress = true;
        }
        private void workerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ClearDataProgressReport report)
            {
                ClearOldDBContext.UpdateProgress(report);
            }
        }
        private void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            if (sender is BackgroundWorker worker)
            {
                // The flag is only checked between rounds, so the loop can run through one more
                // sleep of up to three seconds after Close.
                while (!windowClosing)
                {
                    ClearDataProgressReport report = _pcrLocalService.GetClearDataProgressReport();
                    // The percentage argument is not used; the report travels as UserState and is
                    // unpacked in workerThread_ProgressChanged.
                    worker.ReportProgress(0, report);

                    if (report.CurrentStatus == ClearDataStatus.Completed)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(this.waitSecondsPerRound * 1000);
                    }
                }
            }
        }
        protected override void Close()
        {
            this.windowClosing = true;
            base.Close();
        }

    }
}
