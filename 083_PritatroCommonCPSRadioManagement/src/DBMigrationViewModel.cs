/*
 * Runs the database migration popup as a small state machine over DBMigrationContext. Status
 * changes raised by the context, and the start and resume buttons, all go through OnStatusChanged.
 * That method picks the next step: run the radio and common resource migration, prepare template
 * selection, schedule the migration job, or refresh unfinished job containers. For a migration
 * that has not started, the constructor also fills disk space and time estimates on a background
 * thread. Close removes the progress handler and cancels unfinished batch operations before
 * closing.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class DBMigrationViewModel : PopoupViewModelBase
    {
        #region Fields
        private readonly IPcrLocalService _pcrLocalService;
        #endregion

        #region Properties
        public DBMigrationContext DBMigrationContext { get; set; }
        #endregion

        #region Commands
        public DelegateCommand MigrateRadioAndCommonResourceCommand { get; private set; }
        public DelegateCommand MigrationTemplateCommand { get; private set; }
        public DelegateCommand TurnOffMigrationCommand { get; private set; }
        public DelegateCommand NotNowCommand { get; private set; }
        public DelegateCommand ResumeMigrationCommand { get; private set; }
        public DelegateCommand ClearDataCommand { get; private set; }
        public DelegateCommand CompleteCommand { get; private set; }
        public DelegateCommand CloseAndRetryCommand { get; private set; }
        public DelegateCommand AbortMigrationCommand { get; private set; }
        #endregion
        #region Constructor
        public DBMigrationViewModel(IEventAggregator eventAggregator,
            IPcrLocalService pcrLocalService, ICommandHandler commandHandler,
            DBMigrationContext migrationContext)
            : base(eventAggregator, commandHandler)
        {
            _pcrLocalService = pcrLocalService;
            this.DBMigrationContext = migrationContext;

            // Only the start-migration command has a real can-execute check; it defers to the
            // command handler's status query for the same context.
            this.MigrateRadioAndCommonResourceCommand = new DelegateCommand(this.MigrateRadioAndCommonResource, this.CanMigrateDB);
            this.MigrationTemplateCommand = new DelegateCommand(this.MigrateTemplate, this.CanMigrationTemplate);
            this.TurnOffMigrationCommand = new DelegateCommand(this.TurnOffMigration, this.CanTurnOffMigration);
            this.NotNowCommand = new DelegateCommand(NotNowMigrate, CanNotNowMigrate);
            this.ResumeMigrationCommand = new DelegateCommand(ResumeMigration, CanResumeMigration);
            this.ClearDataCommand = new DelegateCommand(ClearData, CanClearData);
            this.CompleteCommand = new DelegateCommand(this.CompleteMigration, this.CanCompleteMigration);
            this.CloseAndRetryCommand = new DelegateCommand(this.CloseAndRetryMigration, this.CanCloseAndRetry);
            this.AbortMigrationCommand = new DelegateCommand(this.AbortMigration, this.CanAbortMigration);

            // Status changes raised by the context re-enter OnStatusChanged, which is how the
            // migration moves from step to step; the progress handler registered next is removed
            // again in Close.
            this.DBMigrationContext.MigrationStatusChangedEvent += this.OnStatusChanged;
            _pcrLocalService.RegisterMigrationProgressEvent(DBMigrationContext.MigrationEventHandler);

            //set the free disk space and the estimated time in a background thread, that will reduce the waiting before show db upgrade Dialog
            if (migrationContext.MigrationStatus == MigrationStatus.NotStarted)
            {
                // Estimates are computed only for a NotStarted migration; in any other status the
                // context keeps whatever values it already holds.
                BackgroundWorker workerThread = new BackgroundWorker();
                workerThread.DoWork += (sender, e) =>
                {
                    try
                    {
                        //check and preset free disk space and esitmated time.
                        MigrationEstimatedData estimatedData = _pcrLocalService.CalculateMigrationTimeAndSize();
                        // The result is marshalled to the UI dispatcher with BeginInvoke, so
                        // context properties are set on the UI thread and the worker does not wait
                        // for them.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (estimatedData != null)
                            {
                                this.DBMigrationContext.FreeDiskSpaceRequiresNoHistroyPBA = string.Format(CultureInfo.CurrentCulture, "{0} {1}", estimatedData.FreeDiskRequiresWithoutHistroyPBA.ToString(CultureInfo.CurrentCulture), Resources.General_SizeOfMB);
                                this.DBMigrationContext.FreeDiskSpaceRequiresWithHistroyPBA = string.Format(CultureInfo.CurrentCulture, "{0} {1}", estimatedData.FreeDiskRequiresWithHistroyPBA.ToString(CultureInfo.CurrentCulture), Resources.General_SizeOfMB);
                                // Only the Hours and Minutes components are shown; a TimeSpan of
                                // 1:25:40 becomes 1, the hour label, 25, the minute label, with
                                // the seconds dropped.
                                this.DBMigrationContext.EstimatedTimeToCompleteNoHistroyPBA = string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3}", estimatedData.TotelSpentTimeJobHistoryWithoutPBA.Hours, Resources.General_Hour, estimatedData.TotelSpentTimeJobHistoryWithoutPBA.Minutes, Resources.General_Minute);
                                this.DBMigrationContext.EstimatedTimeToCompleteWithHistroyPBA = string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3}", estimatedData.TotelSpentTime.Hours, Resources.General_Hour, estimatedData.TotelSpentTime.Minutes, Resources.General_Minute);
                            }
                            else
                            {
                                // A null estimate puts the localized unknown text in all four
                                // fields.
                                this.DBMigrationContext.FreeDiskSpaceRequiresNoHistroyPBA = Resources.General_Unknown;
                                this.DBMigrationContext.FreeDiskSpaceRequiresWithHistroyPBA = Resources.General_Unknown;
                                this.DBMigrationContext.EstimatedTimeToCompleteNoHistroyPBA = Resources.General_Unknown;
                                this.DBMigrationContext.EstimatedTimeToCompleteWithHistroyPBA = Resources.General_Unknown;
                            }
                        }));
                    }
                    catch
                    {

                    }
                };

                workerThread.RunWorkerCompleted += (sender, e) =>
                {
                    workerThread.Dispose();
                };
                workerThread.RunWorkerAsync();
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Hides the confirm box, shows progress, then drives the state machine with the current
        /// status; for NotStarted or Started this runs the command handler's migration command.
        /// </summary>
        private void MigrateRadioAndCommonResource()
        {
            this.DBMigrationContext.DisplayMigrationConfirmBox = false;
            this.DBMigrationContext.DisplayMigrationProgress = true;
            this.OnStatusChanged(this.DBMigrationContext.MigrationStatus);
        }

        /// <summary>
        /// Hands the context to the command handler's template migration, then swaps the selection
        /// panel for the progress display; PrepareTemplateSelection also calls this directly when
        /// no selection is needed.
        /// </summary>
        private void MigrateTemplate()
        {
            this.CommandHandler.MigrateTemplateCommand.Execute(this.DBMigrationContext);
            this.DBMigrationContext.DisplayMigrationProgress = true;
            this.DBMigrationContext.DisplayTemplateSelection = false;
        }

        /// <summary>
        /// Migration is turned off for the context's migration version, and the dialog closed, only
        /// after the user confirms.
        /// </summary>
        private void TurnOffMigration()
        {
            if (InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.DB_MIGRATION_CONFIRM_NEVER, Resources.DB_Migration))
            {
                _pcrLocalService.TurnOffMigration(this.DBMigrationContext.MigrationInfo.Version);
                this.CloseCommand.Execute();
            }
        }

        /// <summary>
        /// A service result of 0 marks the migration Completed; any other result leaves the status
        /// unchanged.
        /// </summary>
        private void ScheduleMigrationJob()
        {
            int result = _pcrLocalService.ScheduleMigrationJob();
            if (result == 0)
            {
                this.DBMigrationContext.MigrationStatus = MigrationStatus.Completed;
            }
        }

        /// <summary>
        /// Reloads, from the service, each job container that has an ID and items still
        /// outstanding: TotalCount 10 with ItemsCompleted 7 is reloaded, 10 of 10 is skipped. A
        /// null result leaves the container as it was.
        /// </summary>
        private void MigrationComplete()
        {
            foreach (MigrationJobContainer jobContainer in this.DBMigrationContext.JobContainers)
            {
                if (jobContainer.TotalCount > jobContainer.ItemsCompleted)
                {
                    if (jobContainer.ID != null)
                    {
                        UIModels.JobContainer container = _pcrLocalService.GetJobContainers(jobContainer.ID.Value);
                        if (container != null)
                        {
                            jobContainer.SetJobContainer(container);
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Clears CanShowRMC and closes through CloseCommand rather than through CloseDialog.
        /// </summary>
        private void NotNowMigrate()
        {
            this.DBMigrationContext.CanShowRMC = false;
            this.CloseCommand.Execute();
        }

        /// <summary>
        /// Resume dialog counterpart of MigrateRadioAndCommonResource: hide the dialog, show
        /// progress, continue from the stored status.
        /// </summary>
        private void ResumeMigration()
        {
            this.DBMigrationContext.DisplayResumeDialog = false;
            this.DBMigrationContext.DisplayMigrationProgress = true;
            this.OnStatusChanged(this.DBMigrationContext.MigrationStatus);
        }

        /// <summary>
        /// Opens a separate clear-data dialog whose context starts from the service's current
        /// progress report.
        /// </summary>
        private void ClearData()
        {
            var context = new ClearOldDBContext(_pcrLocalService.GetClearDataProgressReport());
            InteractionFactory.GetInstance().ShowClearDataDialog(context);
        }

        /// <summary>
        /// Complete and close-and-retry both go through CloseDialog and differ only in the
        /// CanShowRMC value left on the context: true after completion, false for retry.
        /// </summary>
        private void CompleteMigration()
        {
            this.CloseDialog(true);
        }

        private void CloseAndRetryMigration()
        {
            this.CloseDialog(false);
        }

        /// <summary>
        /// After confirmation the status becomes what the service returns for the abort, then every
        /// unfinished job container is cancelled.
        /// </summary>
        private void AbortMigration()
        {
            if (InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.DB_MIGRATION_ABORT, Resources.DB_Migration))
            {
                this.DBMigrationContext.MigrationStatus = _pcrLocalService.AbortMigration();
                this.CancelBatchOp();
            }
        }

        private bool CanMigrateDB()
        {
            return this.CommandHandler.QueryMigrationStatusCommand.CanExecute(this.DBMigrationContext);
        }

        /// <summary>
        /// This and the remaining can-execute checks return true, so those commands are always
        /// enabled.
        /// </summary>
        private bool CanMigrationTemplate()
        {
            return true;
        }

        private bool CanTurnOffMigration()
        {
            return true;
        }

        private bool CanNotNowMigrate()
        {
            return true;
        }

        private bool CanResumeMigration()
        {
            return true;
        }

        private bool CanClearData()
        {
            return true;
        }

        private bool CanCompleteMigration()
        {
            return true;
        }

        private bool CanCloseAndRetry()
        {
            return true;
        }

        private bool CanAbortMigration()
        {
            return true;
        }

        /// <summary>
        /// Maps a status to its next step; paired statuses share a step, so a run picked up midway,
        /// as on resume, continues from where it stopped. Any status not listed does nothing.
        /// </summary>
        public void OnStatusChanged(MigrationStatus status)
        {
            switch (status)
            {
                case MigrationStatus.NotStarted:
                case MigrationStatus.Started:
                    this.CommandHandler.MigrateRadioAndCommonResourceCommand.Execute(this.DBMigrationContext);
                    break;
                case MigrationStatus.DBBackupCompleted:
                case MigrationStatus.TemplateSelecting:
                    this.PrepareTemplateSelection();
                    break;
                case MigrationStatus.TemplateSelectionCompleted:
                case MigrationStatus.MigrationScheduling:
                    this.ScheduleMigrationJob();
                    break;
                case MigrationStatus.Completed:
                    this.MigrationComplete();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Turns the service's templates into UI models in AllTemplates; a template with no
        /// referenced radio is also added to OrphanTemplates and registered for property changes.
        /// </summary>
        private void PrepareTemplateSelection()
        {
            List<MigrationTemplateInfo> templateList = _pcrLocalService.ListMigrationTemplateList();
            // With no templates the selection step is skipped and template migration starts at once.
            if (templateList == null || !templateList.Any())
            {
                this.MigrateTemplate();
                return;
            }
            foreach (MigrationTemplateInfo templateInfo in templateList)
            {
                var templateInfoUI = new DBMigrationTemplateBasicInfo()
                {
                    TemplateUuid = templateInfo.TemplateUuid,
                    ID = templateInfo.TemplateUuid,
                    ArchiveFileUuid = templateInfo.ArchiveFileUuid,
                    TemplateName = templateInfo.TemplateName,
                    IsTemplateExist = templateInfo.IsTemplateExist
                };
                foreach (RadioBaseInfo radioInfo in templateInfo.ReferencedRadioList)
                {
                    DBMigrationRadioBasicInfo radioInfoUI = new DBMigrationRadioBasicInfo()
                    {
                        RadioUuid = radioInfo.RadioUuid,
                        ID = radioInfo.RadioUuid,
                        DeviceID = radioInfo.DeviceID,
                        SerialNumber = radioInfo.SerialNumber,
                        HasPBA = radioInfo.HasPBA
                    };

                    templateInfoUI.ReferencedRadioList.Add(radioInfoUI);
                }
                this.DBMigrationContext.AllTemplates.Add(templateInfoUI);

                if (!templateInfoUI.ReferencedRadioList.Any())
                {
                    this.DBMigrationContext.OrphanTemplates.Add(templateInfoUI);
                    this.DBMigrationContext.RegisterPropertyChanged(templateInfoUI);
                }
            }

            // Selection is shown only when there are orphan templates and the status is not
            // TemplateSelecting: DBBackupCompleted with two orphans shows the selection panel,
            // while the same status with none goes straight to template migration.
            if (this.DBMigrationContext.MigrationStatus == MigrationStatus.TemplateSelecting ||
                !this.DBMigrationContext.OrphanTemplates.Any())
            {
                this.MigrateTemplate();
                return;
            }
            // Progress stays hidden while the selection panel is up; MigrationTemplateCommand
            // later swaps them back through MigrateTemplate.
            this.DBMigrationContext.DisplayMigrationProgress = false;
            this.DBMigrationContext.DisplayTemplateSelection = true;
        }

        private void CloseDialog(bool canShowRMC)
        {
            this.DBMigrationContext.CanShowRMC = canShowRMC;
            this.Close();
        }
        /// <summary>
        /// Unregisters the handler added in the constructor, then cancels outstanding batch
        /// operations, before the base close.
        /// </summary>
        protected override void Close()
        {
            _pcrLocalService.UnRegisterMigrationProgressEvent(DBMigrationContext.MigrationEventHandler);
            CancelBatchOp();
            base.Close();
        }
        private void CancelBatchOp()
        {
            // The query is copied into a list first, so the set of containers to cancel is fixed
            // before the loop changes their raw data status.
            List<MigrationJobContainer> validRawData = this.DBMigrationContext.JobContainers.Where((q) => q.Status != ContainerStatus.COMPLETE).ToList();
            foreach (MigrationJobContainer jobContainer in validRawData)
            {
                jobContainer.RawData.Status = Pritatro.CommonCPS.Server.CommonDBConstants.JobContainerStatus.Failed;
                this.CommandHandler.CancelDBMigrationBacthOpCommand.Execute(jobContainer.ID);
            }
        }
        #endregion

    }
}
