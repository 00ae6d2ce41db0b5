/*
 * Shows generated reports for one radio. MEF creates the view model, and it subscribes to the
 * request event. Each request records the radio's id and serial number, then runs a progress-bar
 * worker that clears the current reports and loads details. A static constructor resolves the
 * report directory once, relative to the folder of the executing assembly.
 */
using Pritatro.Common.LogUtility;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Timers;
using System.IO;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Diagnostics;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    [Export]
    public class ReportsViewModel : ReportViewModelBase
    {
        /// <summary>
        /// MEF calls this constructor and supplies the event aggregator.
        /// </summary>
        [ImportingConstructor]
        public ReportsViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, LogManager.GetLogger(LoggerName.RMCLoggerName))
        {
            eventAggregator.GetEvent<ShowCpsReportsWindowRequestedEvent>().Subscribe(OnShowCpsReportsWindowRequested);
        }

        static ReportsViewModel()
        {
            // CodeBase is a file URI, so it is parsed through Uri and LocalPath to get a plain
            // file path before its folder is taken.
            string exePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            SetOperationModeDependencies();
            // This runs after SetOperationModeDependencies, so the combine sees whatever reportDir
            // holds after that call. Path.Combine returns reportDir unchanged if it is rooted;
            // otherwise the result is a path under the assembly's folder.
            reportDir = Path.Combine(exePath, reportDir);
        }
        private void OnShowCpsReportsWindowRequested(CpsReportsContext cpsReportsContext)
        {
            // The id and serial number are stored before the worker is queued, so they are in
            // place when the worker runs.
            this.RadioId = cpsReportsContext.RadioBase.ID.ToString();
            this.serialNumber = cpsReportsContext.RadioBase.SerialNumber;
            Logger.WriteEventEntry("View Reports is invoked", LoggingLevel.Trace);
            ProgressBarService progressBarService = new ProgressBarService(null, null, null, null, true);

            CpsProgressContext progressContext = new CpsProgressContext(true)
            {
                Title = Resources.CPS2_Reports_Title,
                ProgressDescription = Resources.CPS2_Generating_reports,
                IsIndeterminate = true
            };

            progressBarService.Add(progressContext, "[View Report]", (obj, e) => {
                
                // Inside the worker, ClearReports always runs before LoadDetails.
                ClearReports();

                LoadDetails();
            }, null);

            // The queued worker does not run until this call starts it.
            progressBarService.RunAllWorkers();

        }

    }
}
