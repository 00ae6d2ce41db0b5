/*
 * Drives the database-migration dialog. The status in the MigrationInfo given to the constructor
 * picks the first dialog, and server pushes passed to MigrationEventHandler become job containers,
 * remaining-time text, error text and button states. Status changes go through the MigrationStatus
 * setter, which writes the status into that shared MigrationInfo under a lock, switches to the
 * completed or aborted layout and then raises MigrationStatusChangedEvent. Property-change
 * notifications are raised only while IsLoading is false. Orphan-template check boxes feed the
 * tri-state AllMembersAreChecked and the selected, unselected and validate template lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using System.Globalization;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DBMigrationContext : ContextBase
    {
        /// <summary>
        /// Delegate for notifying migrate status been changed
        /// </summary>
        /// <param name="status"></param>
        public delegate void MigrateStatusChangedDelegate(MigrationStatus status);

        /// <summary>
        /// Event delegate
        /// </summary>
        public MigrateStatusChangedDelegate MigrationStatusChangedEvent;

        #region Fields

        /// <summary>
        /// Fixed per-job estimate. LeftJobCount multiplies the remaining job count by this to build
        /// the LeftTime text.
        /// </summary>
        private const int secondsPerJob = 5;
        /// <summary>
        /// Starts true so a fresh context shows the confirm box; the constructor turns it off for a
        /// migration that has already started.
        /// </summary>
        private bool displayMigrationConfirmBox = true;
        private ObservableCollection<MigrationJobContainer> jobContainers = new ObservableCollection<MigrationJobContainer>();
        /// <summary>
        /// Backing store for MigrationInfo. The MigrationStatus property reads and writes the
        /// status on this object rather than in a field here, so it must be non-null before
        /// MigrationStatus, MigrationNotifyMessage, MigrationError or MigrationEventHandler are
        /// used.
        /// </summary>
        private MigrationInfo migrationSummary = null;
        private bool displayMigrationProgress = false;
        private bool displayTemplateSelection = false;
        private bool displayResumeDialog;
        /// <summary>
        /// Set once in the constructor: true for any incoming status other than NotStarted.
        /// </summary>
        private readonly bool isResumeMigration;
        private ObservableCollection<DBMigrationTemplateBasicInfo> orphanTemplates = new ObservableCollection<DBMigrationTemplateBasicInfo>();
        /// <summary>
        /// The MigrationStatus setter resets this to the in-progress text for every status other
        /// than Completed and Aborted.
        /// </summary>
        private string migrationProgressMessage = Resources.DB_Migration_In_Progress;
        private string migrationError = "";
        private bool displayCompleteButton;
        private bool displayCloseAndRetryButton;
        /// <summary>
        /// Starts true; both the completion handler and the abort handler switch it off.
        /// </summary>
        private bool displayAbortButton = true;
        private bool displayStatusBar = false;
        /// <summary>
        /// Starts in the running state. MigrationError switches it to the error text, and the
        /// completion and abort handlers switch it to their own texts.
        /// </summary>
        private string statusBarState = Resources.DISPLAY_STRING_RUNNING;
        private string statusBarMessage = "";
        private int leftJobCount;
        private string leftTime;
        private bool displayClearDataButton;
        /// <summary>
        /// This and the three estimates below start as the calculating text and keep it until a
        /// caller assigns a value.
        /// </summary>
        private string freeDiskSpaceRequirsNoHistroyPBA = Resources.DB_MIGRATION_DISK_SPACE_CALCULATING;
        private string freeDiskSpaceRequirsWithHistroyPBA = Resources.DB_MIGRATION_DISK_SPACE_CALCULATING;
        private string estimatedTimeNoHistoryPBA = Resources.DB_MIGRATION_DISK_SPACE_CALCULATING;
        private string estimatedTimeWithHistoryPBA = Resources.DB_MIGRATION_DISK_SPACE_CALCULATING;
        /// <summary>
        /// Guards reads and writes of migrationSummary.MigrationStatus inside the MigrationStatus
        /// property. The completion and abort handlers and the status event all run after the lock
        /// is released.
        /// </summary>
        private readonly object migrationStatusLock = new object();
        private bool needMigrateHistoryPBA;

        #endregion

        /// <summary>
        /// All templates of DB
        /// </summary>
        public List<DBMigrationTemplateBasicInfo> AllTemplates { get; set; } = new List<DBMigrationTemplateBasicInfo>();

        /// <summary>
        /// Only used to record connection info, can't be used to control UI
        /// </summary>
        public MigrationInfo MigrationInfo
        {
            get
            {
                return migrationSummary;
            }
            set
            {
                // The setter only stores the object and notifies; it does not run the status
                // handlers. Replacing the object with one of a different status leaves the dialog
                // layout unchanged until MigrationStatus is set.
                if (value != migrationSummary)
                {
                    migrationSummary = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("MigrationInfo");
                    }
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="migrationInfo"></param>
        public DBMigrationContext(MigrationInfo migrationInfo)
        {
            // Only the collection created with the field is subscribed here; a collection assigned
            // later through OrphanTemplates does not get this handler.
            orphanTemplates.CollectionChanged += templates_CollectionChanged;
            this.CanShowRMC = true;
            this.MigrationInfo = migrationInfo;
            // A null migrationInfo throws a NullReferenceException on this line. The setter acts
            // only when the value differs from the status already held by the object stored just
            // above, so normally no completion or abort handling runs here.
            this.MigrationStatus = migrationInfo.MigrationStatus;
            NeedMigrateHistoryPBA = migrationInfo.NeedMigrateHistoryJob;
            // For a NotStarted migration the confirm box stays shown. For any other status the
            // confirm box is hidden and the resume dialog is shown instead, and hiding the box
            // also turns the status bar on through its setter.
            DisplayMigrationConfirmBox = migrationInfo.MigrationStatus == MigrationStatus.NotStarted;
            DisplayResumeDialog = migrationInfo.MigrationStatus != MigrationStatus.NotStarted;
            this.isResumeMigration = migrationInfo.MigrationStatus != MigrationStatus.NotStarted;
        }

        /// <summary>
        /// Migration data for TELTERA configuration and WIFI.
        /// </summary>
        public MigrationTELTERAConfigurationAndWiFi TELTERAConfigurationAndWiFi { get; set; } = null;

        /// <summary>
        /// Whether RMC can shut down
        /// </summary>
        public bool CanShowRMC { get; set; }

        /// <summary>
        /// Whether all templates are checked
        /// </summary>
        public bool? AllMembersAreChecked
        {
            get
            {
                // Tri-state result: true or false when every orphan template has that check state,
                // and null when the states differ or the list is empty. For example, [true, true]
                // gives true, [true, false] gives null at the second item, and [] gives null.
                bool? result = null;
                        for (int i = 0; i < OrphanTemplates.Count; i++)
                        {
                            if (i == 0)
                            {
                                result = OrphanTemplates[0].IsChecked;
                            }
                            else
                            {
                                if (result != OrphanTemplates[i].IsChecked)
                                {
                                    result = null;
                                    break;
                                }
                            }
                        }
                // Every read also raises a change for SelectedTemplates, so bindings re-read the
                // selection each time the check-box state is evaluated.
                RaisePropertyChanged(nameof(SelectedTemplates));
                return result;
            }
            set
            {
                RaisePropertyChanged(nameof(SelectedTemplates));

                // A null value changes no template. True or false is written to every orphan
                // template, and each of those writes can raise AllMembersAreChecked again through
                // handlers added by RegisterPropertyChanged.
                if (value == null)
                {
                    return;
                }

                
                        foreach (var template in OrphanTemplates)
                        {
                            template.IsChecked = value.Value;
                        }
            }
        }

        /// <summary>
        /// The notify message for uprading
        /// </summary>
        public string MigrationNotifyMessage
        {
            get
            {
                // Reads Version from migrationSummary, so this throws when MigrationInfo is null;
                // the version is formatted with the current culture.
                return string.Format(CultureInfo.CurrentCulture, Resources.DB_MIGRATION_NOTIFY, migrationSummary.Version);
            }
        }

        /// <summary>
        /// The string of MigrationProgressMessage
        /// </summary>
        public string MigrationProgressMessage
        {
            get
            {
                return migrationProgressMessage;
            }
            set
            {
                if (value != migrationProgressMessage)
                {
                    migrationProgressMessage = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("MigrationProgressMessage");
                    }
                }
            }
        }



        /// <summary>
        /// A list of all MigrationJobContainer
        /// </summary>
        public ObservableCollection<MigrationJobContainer> JobContainers
        {
            get
            {
                return jobContainers;
            }

            set
            {
                if (value != jobContainers)
                {
                    jobContainers = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("JobContainers");
                    }
                }
            }
        }

        /// <summary>
        /// Calculate the failed job count
        /// </summary>
        public int FailedJobCount
        {
            get
            {
                // Sums FailedItemCount over all containers, counting null as zero; for example,
                // failures of 2, null and 3 give 5. The value is recomputed on each read, and no
                // change notification is raised for it here.
                int failedJobCount = 0;
                foreach (var migrationContainer in JobContainers)
                {
                    failedJobCount += migrationContainer.FailedItemCount ?? 0;
                }
                return failedJobCount;
            }
        }

        /// <summary>
        ///  Calculate the migration read job count, failed items excluded
        /// </summary>
        public int MigrationReadJobCount
        { 
            get
            {
                int readJobCount = 0;
                // Only the first container of the read job type counts. With TotalCount 10 and
                // FailedItemCount 3 the result is 7; with no such container it is 0.
                var readJobContainer = JobContainers.FirstOrDefault(q => q.Type == JobType.DatabaseMigrationRead);
                if (readJobContainer!=null)
                {
                    readJobCount = (readJobContainer.TotalCount ?? 0) - (readJobContainer.FailedItemCount ?? 0);
                }
                return readJobCount;
            }
        }


        /// <summary>
        /// Display DBMigrationConfirmBox
        /// </summary>
        public bool DisplayMigrationConfirmBox
        {
            get
            {
                return displayMigrationConfirmBox;
            }

            set
            {
                if (value != displayMigrationConfirmBox)
                {
                    displayMigrationConfirmBox = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayMigrationConfirmBox");
                    }
                    // Hiding the box always brings up the status bar; showing the box again leaves
                    // the status bar as it is.
                    if (displayMigrationConfirmBox == false)
                    {
                        DisplayStatusBar = true;
                    }
                }
            }
        }

        /// <summary>
        /// Disaplay progress bar
        /// </summary>
        public bool DisplayMigrationProgress
        {
            get
            {
                return displayMigrationProgress;
            }

            set
            {
                if (value != displayMigrationProgress)
                {
                    displayMigrationProgress = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayMigrationProgress");
                    }
                }
            }
        }

        /// <summary>
        /// DisplayTemplateSelection setting
        /// </summary>

        public bool DisplayTemplateSelection
        {
            get
            {
                return displayTemplateSelection;
            }

            set
            {
                if (value != displayTemplateSelection)
                {
                    displayTemplateSelection = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayTemplateSelection");
                    }
                }
            }
        }

        /// <summary>
        /// Status of server migration
        /// </summary>
        public MigrationStatus MigrationStatus
        {
            // Reads through migrationSummary under migrationStatusLock, so a null MigrationInfo
            // throws here.
            get
            {
                //specific status changed is comming from server side and will handle in server event handler. 
                lock (migrationStatusLock)
                {
                    return migrationSummary.MigrationStatus;
                }
            }
            set
            {
                // The comparison happens before the lock is taken. Only a differing status is
                // stored, so setting the same status twice repeats neither the completion or abort
                // handling nor the event.
                if (value != migrationSummary.MigrationStatus)
                {
                    lock (migrationStatusLock)
                    {
                        migrationSummary.MigrationStatus = value;
                        if (!IsLoading)
                        {
                            this.RaisePropertyChanged("MigrationStatus");
                        }
                    }

                    // These handlers run outside the lock and see the status already stored.
                    // Completed and Aborted each set their final layout; any other status restores
                    // the in-progress message.
                    if (migrationSummary.MigrationStatus == MigrationStatus.Completed)
                    {
                        this.OnMigrationComplete();
                    }
                    else if (migrationSummary.MigrationStatus == MigrationStatus.Aborted)
                    {
                        this.OnMigrationAbort();
                    }
                    else
                    {
                        this.MigrationProgressMessage = Resources.DB_Migration_In_Progress;
                    }

                    // Raised last, after the UI state for the new status is in place. With no
                    // subscribers nothing further happens.
                    if (this.MigrationStatusChangedEvent != null)
                    {
                        this.MigrationStatusChangedEvent(migrationSummary.MigrationStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Whether display resume dialog
        /// </summary>
        public bool DisplayResumeDialog
        {
            get { return displayResumeDialog; }
            set
            {
                if (value != displayResumeDialog)
                {
                    displayResumeDialog = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("DisplayResumeDialog");
                    }
                    // Closing the resume dialog shows the status bar, just as hiding the confirm
                    // box does.
                    if (displayResumeDialog == false)
                    {
                        this.DisplayStatusBar = true;
                    }
                }
            }
        }

        /// <summary>
        /// Display status bar
        /// </summary>
        public bool DisplayStatusBar
        {
            get
            {
                return displayStatusBar;
            }

            set
            {
                if (value != displayStatusBar)
                {
                    displayStatusBar = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayStatusBar");
                    }
                }
            }
        }

        /// <summary>
        /// Orphan templates
        /// </summary>
        public ObservableCollection<DBMigrationTemplateBasicInfo> OrphanTemplates
        {
            get
            {
                return orphanTemplates;
            }

            set
            {
                if (value != orphanTemplates)
                {
                    orphanTemplates = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("OrphanTemplates");
                    }
                }
            }
        }

        /// <summary>
        /// Get the temaplte which was selected to check
        /// </summary>
        public ObservableCollection<DBMigrationTemplateBasicInfo> SelectedTemplates
        {
            get
            {
                // Builds a new collection on every read from the current check states. Adding or
                // removing items in the returned collection does not change OrphanTemplates,
                // although the items themselves are shared.
                ObservableCollection<DBMigrationTemplateBasicInfo> selected = new ObservableCollection<DBMigrationTemplateBasicInfo>();
                foreach (var item in orphanTemplates)
                {
                    if (item.IsChecked)
                    {
                        selected.Add(item);
                    }
                }
                return selected;
            }
        }

        /// <summary>
        /// Get the templates which was not selected to check, all templates will be deleted, not including the templates in local workspace.
        /// </summary>
        public List<DBMigrationTemplateBasicInfo> UnSelectedTemplates
        {
            get
            {
                // Complement of SelectedTemplates over the same orphan list, returned as a new
                // list on each read.
                return orphanTemplates.Where(q => !q.IsChecked).ToList();
            }
        }

        /// <summary>
        /// Orphan templates which have been selected and the templates which has refrenced radios
        /// </summary>
        public List<DBMigrationTemplateBasicInfo> ValidateTemplates
        {
            get
            {
                // Checked orphan templates come first, then every template in AllTemplates that
                // has at least one referenced radio. The two parts are not de-duplicated, so a
                // template in both appears twice.
                var validateTemplates = new List<DBMigrationTemplateBasicInfo>();
                validateTemplates.AddRange(this.SelectedTemplates);
                validateTemplates.AddRange(
                    this.AllTemplates.Where(
                    q =>
                        q.ReferencedRadioList.Any()
                    )
                );
                return validateTemplates;
            }
        }

        /// <summary>
        /// The notify message of migration
        /// </summary>
        public string MigrationError
        {
            get
            {
                return migrationError;
            }

            set
            {
                if (value != migrationError)
                {
                    migrationError = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("MigrationError");
                    }
                    // Update UI State according to this error message
                    if (!string.IsNullOrEmpty(migrationError))
                    {
                        // An error that arrives after Completed or Aborted still updates the
                        // status bar but does not offer close-and-retry, because those end states
                        // set up their own buttons.
                        bool isCompletedOrAborted = MigrationStatus == MigrationStatus.Completed || MigrationStatus == MigrationStatus.Aborted;
                        if (!isCompletedOrAborted)
                        {
                            DisplayCloseAndRetryButton = true;
                        }
                        StatusBarState = Resources.DISPLAY_STRING_ERROR;
                        StatusBarMessage = migrationError;
                    }
                    else
                    {
                        // Clearing the error hides the retry button but leaves the status bar
                        // state and message as the error left them.
                        DisplayCloseAndRetryButton = false;
                    }
                }
            }
        }

        /// <summary>
        /// Display "Complete" button on migration progress dialog
        /// </summary>
        public bool DisplayCompleteButton
        {
            get
            {
                return displayCompleteButton;
            }

            set
            {
                if (value != displayCompleteButton)
                {
                    displayCompleteButton = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayCompleteButton");
                    }
                }
            }
        }

        /// <summary>
        /// Display "Close" Button on migration progress dialog
        /// </summary>
        public bool DisplayCloseAndRetryButton
        {
            get
            {
                return displayCloseAndRetryButton;
            }

            set
            {
                if (value != displayCloseAndRetryButton)
                {
                    displayCloseAndRetryButton = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayCloseAndRetryButton");
                    }
                }
            }
        }

        /// <summary>
        /// Display "Abort" Button on migration progress dialog
        /// </summary>
        public bool DisplayAbortButton
        {
            get
            {
                return displayAbortButton;
            }

            set
            {
                if (value != displayAbortButton)
                {
                    displayAbortButton = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayAbortButton");
                    }
                }
            }
        }

        /// <summary>
        /// Status bar state
        /// </summary>
        public string StatusBarState
        {
            get
            {
                return statusBarState;
            }

            set
            {
                if (value != statusBarState)
                {
                    statusBarState = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("StatusBarState");
                    }
                }
            }
        }

        /// <summary>
        /// Status bar message
        /// </summary>
        public string StatusBarMessage
        {
            get
            {
                return statusBarMessage;
            }

            set
            {
                if (value != statusBarMessage)
                {
                    statusBarMessage = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("StatusBarMessage");
                    }
                }
            }
        }

        /// <summary>
        /// Count of job not complete
        /// </summary>
        public int LeftJobCount
        {
            get
            {
                return leftJobCount;
            }

            set
            {
                if (value != leftJobCount)
                {
                    leftJobCount = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("LeftJobCount");
                    }
                    // A count of zero leaves LeftTime unchanged; OnMigrationComplete writes the
                    // zero time itself. Otherwise each remaining job is estimated at secondsPerJob
                    // seconds: 30 jobs give 150 seconds, which TimeSpan prints as 00:02:30 inside
                    // the time-left text.
                    if (leftJobCount != 0)
                    {
                        int seconds = leftJobCount * secondsPerJob;
                        TimeSpan ts = new TimeSpan(0, 0, seconds);
                        string formatedString = ts.ToString();
                        this.LeftTime = string.Format(CultureInfo.CurrentCulture, Resources.DISPLAY_STRING_TIME_LEFT, formatedString);
                    }
                }
            }
        }

        /// <summary>
        /// Time need to finish job
        /// </summary>
        public string LeftTime
        {
            get
            {
                return leftTime;
            }

            set
            {
                if (value != leftTime)
                {
                    leftTime = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("LeftTime");
                    }
                }
            }
        }

        /// <summary>
        /// Display "Clear Data" button
        /// </summary>
        public bool DisplayClearDataButton
        {
            get
            {
                return displayClearDataButton;
            }

            set
            {
                if (value != displayClearDataButton)
                {
                    displayClearDataButton = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("DisplayClearDataButton");
                    }

                }
            }
        }

        /// <summary>
        /// Free disk space required without history PBA
        /// </summary>
        public string FreeDiskSpaceRequiresNoHistroyPBA
        {
            get
            {
                return freeDiskSpaceRequirsNoHistroyPBA;
            }

            set
            {
                if (value != freeDiskSpaceRequirsNoHistroyPBA)
                {
                    freeDiskSpaceRequirsNoHistroyPBA = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("FreeDiskSpaceRequiresNoHistroyPBA");
                    }
                }
            }
        }

        /// <summary>
        /// Free disk space required, history PBA included
        /// </summary>
        public string FreeDiskSpaceRequiresWithHistroyPBA 
        {
            get
            {
                return freeDiskSpaceRequirsWithHistroyPBA;
            }

            set
            {
                if (value != freeDiskSpaceRequirsWithHistroyPBA)
                {
                    freeDiskSpaceRequirsWithHistroyPBA = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("FreeDiskSpaceRequiresWithHistroyPBA");
                    }
                }
            }
        }

        /// <summary>
        /// Estimated time to complete without history PBA
        /// </summary>
        public string EstimatedTimeToCompleteNoHistroyPBA
        {
            get
            {
                return estimatedTimeNoHistoryPBA;
            }

            set
            {
                if (value != estimatedTimeNoHistoryPBA)
                {
                    estimatedTimeNoHistoryPBA = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(nameof(EstimatedTimeToCompleteNoHistroyPBA));
                    }
                }
            }
        }

        /// <summary>
        /// Estimated time to migrate, histroy PBA included
        /// </summary>
        public string EstimatedTimeToCompleteWithHistroyPBA
        {
            get
            {
                return estimatedTimeWithHistoryPBA;
            }

            set
            {
                if (value != estimatedTimeWithHistoryPBA)
                {
                    estimatedTimeWithHistoryPBA = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(nameof(EstimatedTimeToCompleteWithHistroyPBA));
                    }
                }
            }
        }

        /// <summary>
        /// Flag for whether need to migrate historyPBA
        /// </summary>
        public bool NeedMigrateHistoryPBA
        {
            get
            {
                return needMigrateHistoryPBA;
            }

            set
            {
                if (value != needMigrateHistoryPBA)
                {
                    needMigrateHistoryPBA = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(nameof(NeedMigrateHistoryPBA));
                    }
                }
            }
        }

        /// <summary>
        /// Migration event handler
        /// </summary>
        /// <param name="eventArgs"></param>
        public void MigrationEventHandler(object eventArgs)
        {
            // A null payload is ignored.
            if (eventArgs == null)
            {
                return;
            }

            // Three payload types are handled: job container lists, job lists, and migration
            // status or error events. Anything else is ignored.
            if (eventArgs is List<JobContainer>)
            {
                //This is to handle the case when job container event comes later than migrate complete event.
                // This may happen after server is disconnected.
                if (MigrationStatus == MigrationStatus.Completed || MigrationStatus == MigrationStatus.Aborted)
                {
                    // Logged and dropped, so a late container update cannot change the progress
                    // state after the final status.
                    LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Receive migration job container event from server.");
                    return;
                }

                List<JobContainer> jobContainerList = eventArgs as List<JobContainer>;
                foreach (var jbc in jobContainerList)
                {
                    // Containers of non-migration job types are skipped. Matching containers are
                    // added on first sight and afterwards refreshed in place by ID, so a container
                    // sent twice is not duplicated.
                    if (IsMigirationJob(jbc.Type))
                    {
                        var migrationJobContainer = JobContainers.FirstOrDefault(q => q.ID == jbc.ID);
                        if (migrationJobContainer == null)
                        {
                            migrationJobContainer = new MigrationJobContainer(jbc);
                            JobContainers.Add(migrationJobContainer);
                        }
                        else
                        {
                            migrationJobContainer.SetJobContainer(jbc);
                        }
                    }
                }

                // Remaining jobs are totals minus completed across every tracked container,
                // including ones absent from this event. For example, 10 total with 4 done plus 5
                // total with none reported gives 11, shown as 55 seconds left.
                int leftJobCount = 0;
                foreach (var container in JobContainers)
                {
                    // A count that is not yet known counts as zero for any tracked container.
                    leftJobCount += (container.TotalCount ?? 0) - (container.ItemsCompleted ?? 0);
                }
                LeftJobCount = leftJobCount;
            }
            else if (eventArgs is List<JobBase>)
            {
                List<JobBase> jobs = eventArgs as List<JobBase>;
                foreach (var job in jobs)
                {
                    if (IsMigirationJob(job.JobType.Value))
                    {
                        // Jobs are attached only when their container has already arrived in a
                        // container event. Jobs for unknown containers are dropped, not queued.
                        var migrationJobContainer = JobContainers.FirstOrDefault(q => q.ID == job.JobContainerSummaryUUID);
                        if (migrationJobContainer != null)
                        {
                            var migrationJob = new MigrationJob(job as OpJob);
                            migrationJobContainer.Jobs.Add(migrationJob);
                            // The newest job's name becomes the container's last-job text.
                            migrationJobContainer.LastJobDescription = migrationJob.Name;
                        }
                    }
                }

            }
            else if (eventArgs is DBMigrationEventArgs)
            {
                DBMigrationEventArgs args = eventArgs as DBMigrationEventArgs;
                    // A non-null ErrorCode marks an error: its text is looked up by ErrorId, and
                    // the status is left unchanged. Without an error code, only the status is
                    // applied.
                    if (args.ErrorCode != null)
                    {
                        // Error occur
                        var resStr = ResourcesWrapper.GetResourceValue(args.ErrorId, null);
                        List<string> parameters = new List<string>();
                        if (args.ErrorParameters != null && args.ErrorParameters.Length > 0)
                        {
                            foreach (string param in args.ErrorParameters)
                            {
                                // Newlines are stripped from each parameter, so the formatted
                                // error stays on one line when copied into the status bar message.
                                parameters.Add(param.Replace(Environment.NewLine, ""));
                            }
                        }

                        // Without parameters the resource text is used as is, so braces in it are
                        // not treated as format placeholders.
                        if (parameters.Any())
                        {
                            MigrationError = string.Format(CultureInfo.CurrentCulture, resStr, parameters.ToArray());
                        }
                        else
                        {
                            MigrationError = resStr;
                        }
                    }
                    else
                    {
                        // Status change
                        this.MigrationStatus = args.MigrationStatus;                    
                    }
                
            }
        }

        /// <summary>
        /// Notify that server connection is disconnected
        /// </summary>
        public void OnServerConnectionFaulted()
        {
            // Builds the error from the disconnection text, the configured server address in upper
            // case and the retry hint. Because it goes through MigrationError, the retry button
            // appears unless the migration has already completed or been aborted.
            MigrationError = Resources.RMC_Status_Disconnection + " " + UserConfig.Settings.ServerAddress.ToUpper(CultureInfo.CurrentCulture) + ". " + Resources.DB_MIGRATION_DISCONNECT_AND_RETRY;
        }

        /// <summary>
        /// Register property changed event for template
        /// </summary>
        /// <param name="template"></param>
        public void RegisterPropertyChanged(DBMigrationTemplateBasicInfo template)
        {
            // Any property change on the template, not only IsChecked, re-raises
            // AllMembersAreChecked. The handler is an anonymous lambda, so it cannot be removed,
            // and registering the same template twice raises the notification twice.
            template.PropertyChanged += (sender, e) => {
                    RaisePropertyChanged(nameof(AllMembersAreChecked));
            };
        }

        /// <summary>
        /// Check whether the given job type is a migration job
        /// </summary>
        /// <param name="jobType"></param>
        /// <returns></returns>
        private bool IsMigirationJob(JobType jobType)
        {
            // The category comes from the JobTypeAttribute on the enum member. A value with no
            // named member (its ToString gives a number, so GetMember finds nothing) or a member
            // without the attribute returns false.
            Type type = typeof(JobType);
            System.Reflection.MemberInfo[] memInfo = type.GetMember(jobType.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(JobTypeAttribute), false);
                if (attrs != null && attrs.Length > 0)
                {
                    return ((JobTypeAttribute)attrs[0]).Category == JobTypCategory.Migration;
                }
            }
            return false;
        }

        /// <summary>
        /// Raise property changed while checked template list changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void templates_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Adding, removing or replacing orphan templates can change the tri-state result; for
            // example, adding an unchecked item to an all-checked list turns true into null.
            this.RaisePropertyChanged(nameof(AllMembersAreChecked));
        }

        /// <summary>
        /// Functionalities need to be handled while migration is completed
        /// </summary>
        private void OnMigrationComplete()
        {
            // Completion shows Complete and Clear Data and hides Abort and Retry. The abort
            // handler sets the same buttons and differs only in its texts and in skipping the
            // read-job message.
            DisplayCompleteButton = true;
            StatusBarState = Resources.DISPLAY_STRING_COMPLETE;
            DisplayClearDataButton = true;
            DisplayAbortButton = false;
            DisplayCloseAndRetryButton = false;

            LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Receive migration complete event from server.");
            MigrationProgressMessage = Resources.DB_Migration_Complete;
            // The read-job summary is written only when at least one read item succeeded;
            // otherwise the status bar keeps its previous message.
            if (MigrationReadJobCount > 0)
            {
                StatusBarMessage = string.Format(CultureInfo.CurrentCulture, Resources.DB_MIGRATION_READ_JOB_DESCRIPTION, MigrationReadJobCount);
            }
            // Zero remaining time is written here directly, because the LeftJobCount setter skips
            // LeftTime when the count is zero.
            LeftTime = string.Format(CultureInfo.CurrentCulture, Resources.DISPLAY_STRING_TIME_LEFT, new TimeSpan(0, 0, 0));
        }

        /// <summary>
        /// Functionalities need to be handled while migration is aborted
        /// </summary>
        private void OnMigrationAbort()
        {
            // Unlike completion, abort leaves StatusBarMessage and LeftTime as they were.
            DisplayCompleteButton = true;
            StatusBarState = Resources.DB_MIGRATION_DISPLAY_STRING_ABORT;
            MigrationProgressMessage = Resources.DB_MIGRATION_DISPLAY_STRING_ABORT;
            DisplayClearDataButton = true;
            DisplayAbortButton = false;
            DisplayCloseAndRetryButton = false;
        }
    }
}
