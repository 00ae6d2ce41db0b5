/*
 * Holds the state a database upgrade dialog binds to and moves it through its stages: the
 * confirmation box, then the progress view with a status bar, then a complete button. Setters
 * cascade into each other. Hiding the confirm box shows the status bar. A non-empty error or a
 * Completed status shows the complete button and rewrites the status text and progress message. A
 * Running status resets the status text. Every property except Rate skips its change notice while
 * IsLoading is true, yet still stores the value and runs these cascades. Status reads and writes
 * share a lock so they can come from different threads.
 */
using System;
using System.Globalization;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DBUpgradeContext : ContextBase
    {
        /// <summary>
        /// Backing field for DBUpgradeVersionInfo; its CurrentDataModelVersion feeds
        /// DBUpgradeNotifyMessage.
        /// </summary>
        private DBUpgradeVersionInfo dbUpgradeSummary;


        /// <summary>
        /// The dialog opens on the confirmation box; the other display flags start false.
        /// </summary>
        private bool displayDBUpgradeConfirmBox = true;
        private bool displayDBUpgradeProgress;
        private bool displayCompleteButton;
        private bool displayStatusBar;
        /// <summary>
        /// Starts empty, so the first non-empty error counts as a change and triggers the error
        /// cascade in DBUpgradeError.
        /// </summary>
        private string dbUpgradeError = string.Empty;
        private string dbUpgradeProgressMessage = Resources.DB_Migration_In_Progress;
        private CommonDBConstants.DBUpgradeStatus dbUpgradeStatus;
        /// <summary>
        /// Guards dbUpgradeStatus only; the other fields here are read and written without a lock.
        /// </summary>
        private readonly object dbUpgradStatusLock = new object();
        private string statusBarState = Resources.DISPLAY_STRING_RUNNING;
        private double rate = 0;

        public DBUpgradeContext(DBUpgradeVersionInfo dbUpgradeVersionInfo) 
        {
            DBUpgradeVersionInfo = dbUpgradeVersionInfo;
            // CreationTime is stamped once in UTC and has no setter, so it cannot change
            // afterwards.
            CreationTime = DateTime.UtcNow;
        }

        public DBUpgradeVersionInfo DBUpgradeVersionInfo
        {
            get => dbUpgradeSummary;
            set
            {
                if (value != dbUpgradeSummary)
                {
                    dbUpgradeSummary = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DBUpgradeVersionInfo));
                    }
                }
            }
        }
        public bool CanShowRMC { get; set; }

        public bool DisplayDBUpgradeConfirmBox
        {
            get => displayDBUpgradeConfirmBox;
            set
            {
                if (value != displayDBUpgradeConfirmBox)
                {
                    displayDBUpgradeConfirmBox = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DisplayDBUpgradeConfirmBox));
                    }
                    // Only hiding the box turns the status bar on; showing the box again leaves
                    // the status bar as it is.
                    if (!displayDBUpgradeConfirmBox)
                    {
                        DisplayStatusBar = true;
                    }
                }
            }
        }

        public bool DisplayDBUpgradeProgress
        {
            get => displayDBUpgradeProgress;
            set
            {
                if (value != displayDBUpgradeProgress)
                {
                    displayDBUpgradeProgress = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DisplayDBUpgradeProgress));
                    }
                }
            }
        }

        public bool DisplayStatusBar
        {
            get => displayStatusBar;
            set
            {
                if (value != displayStatusBar)
                {
                    displayStatusBar = value;

                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DisplayStatusBar));
                    }
                }
            }
        }

        public bool DisplayCompleteButton
        {
            get => displayCompleteButton;
            set
            {
                if (value != displayCompleteButton)
                {
                    displayCompleteButton = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DisplayCompleteButton));
                    }
                }
            }
        }
        public string DBUpgradeError
        {
            get => dbUpgradeError;
            set
            {
                if (value != dbUpgradeError)
                {
                    // Every change is logged at error level before the value is stored.
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error("DBUpgrade Meet an Issue.");
                    dbUpgradeError = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DBUpgradeError));
                    }

                    // A non-empty error puts the dialog in its error state: the complete button is
                    // shown, the status text becomes the error string and the progress message is
                    // replaced by the error itself. Clearing the error afterwards undoes none of
                    // these.
                    if (!string.IsNullOrEmpty(dbUpgradeError))
                    {
                        DisplayCompleteButton = true;
                        StatusBarState = Resources.DISPLAY_STRING_ERROR;
                        DBUpgradeProgressMessage = dbUpgradeError;
                    }
                }
            }
        }
        public string DBUpgradeProgressMessage
        {
            get => dbUpgradeProgressMessage;
            set
            {
                if (value != dbUpgradeProgressMessage)
                {
                    dbUpgradeProgressMessage = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(DBUpgradeProgressMessage));
                    }
                }
            }
        }
        public string StatusBarState
        {
            get => statusBarState;
            set
            {
                if (value != statusBarState)
                {
                    statusBarState = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged(nameof(StatusBarState));
                    }
                }
            }
        }

        public string DBUpgradeNotifyMessage
        {
            // Formats the current data model version into the notify text, so DBUpgradeVersionInfo
            // must be non-null whenever this is read.
            get => string.Format(CultureInfo.CurrentCulture, Resources.DB_MIGRATION_NOTIFY, DBUpgradeVersionInfo.CurrentDataModelVersion.ToString());
        }
        public CommonDBConstants.DBUpgradeStatus DBUpgradeStatus
        {
            get
            {
                lock (dbUpgradStatusLock)
                {
                    return dbUpgradeStatus;
                }
            }

            set
            {
                // The equality check runs before the lock is taken; only the store and its change
                // notice happen inside the lock.
                if (value != dbUpgradeStatus)
                {
                    lock (dbUpgradStatusLock)
                    {
                        dbUpgradeStatus = value;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged(nameof(DBUpgradeStatus));
                        }
                    }

                    // The follow-up runs outside the lock. Completed switches the dialog to its
                    // finished state, and Running resets the status text to running. Any other
                    // status changes nothing else.
                    if (dbUpgradeStatus == CommonDBConstants.DBUpgradeStatus.Completed)
                    {
                        OnDBUpgradeComplete();
                    }
                    else if(dbUpgradeStatus == CommonDBConstants.DBUpgradeStatus.Running)
                    {
                        StatusBarState = Resources.DISPLAY_STRING_RUNNING;
                    }
                }
            }
        }

        public int ImpactSetCount { get; set; }

        public double Rate
        {
            get { return rate; }
            set
            {
                if (value != rate)
                {
                    rate = value;
                    // Raised even while IsLoading is true, unlike every other property in this
                    // class.
                    RaisePropertyChanged(nameof(Rate));
                }
            }
        }

        public DateTime CreationTime { get; }

        public void OnServerConnectionFaulted()
        {
            // Builds one message from three parts: the disconnection text, the configured server
            // address in upper case, and the retry hint. The message is then assigned to
            // DBUpgradeError, so the usual error cascade runs.
            DBUpgradeError = Resources.RMC_Status_Disconnection + " " + 
                UserConfig.Settings.ServerAddress.ToUpper(CultureInfo.CurrentCulture) + ". " + 
                Resources.DB_MIGRATION_DISCONNECT_AND_RETRY;
        }

        /// <summary>
        /// Reached only from the DBUpgradeStatus setter when the status changes to Completed. It
        /// logs the event, shows the complete button and sets the finished status and message.
        /// </summary>
        private void OnDBUpgradeComplete()
        {
            LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("DBUpgrade complete.");

            DisplayCompleteButton = true;
            StatusBarState = Resources.DISPLAY_STRING_COMPLETE;
            DBUpgradeProgressMessage = Resources.DB_Migration_Complete;
        }
    }
}
