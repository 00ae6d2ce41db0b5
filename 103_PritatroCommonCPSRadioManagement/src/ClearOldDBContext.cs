/*
 * Presents the progress of a data-clearing run to the view. A ClearDataProgressReport comes in
 * through the constructor and UpdateProgress; its status decides which panel is visible and which
 * message is shown, and its per-type entries are merged into ProgressList rows. ClearDataStatus is
 * the hub: its setter switches DisplayClearDataConfirmBox, DisplayClearDataProgress,
 * ClearDataMessage and IsClearDataDone, and each of those raises its own notification. While
 * IsLoading is set, every setter skips its notification but still stores the value, and the status
 * setter still runs its switch.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels.Interface;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ClearOldDBContext : ContextBase
    {
        /// <summary>
        /// Applying the first report here sets the initial status and rows, so a new context
        /// already reflects the run. A null report fails on the first member access inside
        /// UpdateProgress.
        /// </summary>
        public ClearOldDBContext(ClearDataProgressReport report) 
        {
            UpdateProgress(report);
        }

        #region User Config

        public bool CanShowDialog { get; set; }

        /// <summary>
        /// Starts true so the confirmation content shows before any status switch runs. If the
        /// first report carries the enum's default status, the setter sees no change, and this flag
        /// and the calculating message stay as they are.
        /// </summary>
        private bool displayClearDataConfirmBox = true;
        /// <summary>
        /// Whether Show clear data Confirm Message Box Content Item or not.
        /// </summary>
        public bool DisplayClearDataConfirmBox
        {
            get { return displayClearDataConfirmBox; }
            set
            {
                if (value != displayClearDataConfirmBox)
                {
                    displayClearDataConfirmBox = value;
                    if (!IsLoading)
                        RaisePropertyChanged("DisplayClearDataConfirmBox");
                }
            }
        }

        private bool displayClearDataProgress;
        /// <summary>
        /// Indicate Whether Show Clear Data Progress or not.
        /// </summary>
        public bool DisplayClearDataProgress
        {
            get { return displayClearDataProgress; }
            set
            {
                if (value != displayClearDataProgress)
                {
                    displayClearDataProgress = value;
                    if (!IsLoading)
                        RaisePropertyChanged("DisplayClearDataProgress");
                }
            }
        }

        private string clearDataMessage = Resources.DB_MIGRATION_DISK_SPACE_CALCULATING;
        /// <summary>
        /// Clear data process message.
        /// </summary>
        public string ClearDataMessage
        {
            get { return clearDataMessage; }
            set
            {
                if (value != clearDataMessage)
                {
                    clearDataMessage = value;
                    if (!IsLoading)
                        RaisePropertyChanged("ClearDataMessage");
                }
            }
        }

        private ClearDataStatus clearDataStatus;
        /// <summary>
        /// Indicate The progress of clear data.
        /// </summary>
        public ClearDataStatus ClearDataStatus
        {
            get { return clearDataStatus; }
            set
            {
                if (value != clearDataStatus)
                {
                    clearDataStatus = value;
                    if (!IsLoading)
                        RaisePropertyChanged("ClearDataStatus");

                    // Only ShowConfirmDialog shows the confirm box; every other status hides it
                    // and shows the progress panel. For example, ShowConfirmDialogDBStage hides
                    // the box, shows progress and picks the clear-DB message, while a status not
                    // named below keeps whatever message was last set.
                    switch (clearDataStatus)
                    {
                        case ClearDataStatus.ShowConfirmDialog:
                            DisplayClearDataConfirmBox = true;
                            DisplayClearDataProgress = false;
                            ClearDataMessage = Resources.DB_MIGRATION_CLEARING;
                            break;
                        default:
                            DisplayClearDataConfirmBox = false;
                            DisplayClearDataProgress = true;

                            if (clearDataStatus == ClearDataStatus.ShowConfirmDialogFileStage)
                                ClearDataMessage = Resources.DB_MIGRATION_CLEAR_FILE;
                            else if (clearDataStatus == ClearDataStatus.ShowConfirmDialogDBStage)
                                ClearDataMessage = Resources.DB_MIGRATION_CLEAR_DB;
                            else if (clearDataStatus == ClearDataStatus.DoneClearDBState)
                            {
                                // IsClearDataDone is only ever set true here; nothing in this
                                // class turns it back to false.
                                IsClearDataDone = true;
                                ClearDataMessage = Resources.DB_MIGRATION_CLEAR_DATA_DONE;
                            }
                            break;
                    }
                }
            }
        }

        private bool isClearDataDone;
        /// <summary>
        /// Clear data done
        /// </summary>
        public bool IsClearDataDone
        {
            get { return isClearDataDone; }
            set
            {
                if (value != isClearDataDone)
                {
                    isClearDataDone = value;
                    if (!IsLoading)
                        RaisePropertyChanged("IsClearDataDone");
                }
            }
        }

        private ObservableCollection<ClearDataProgressUIItem> clearDataProgressList = new ObservableCollection<ClearDataProgressUIItem>();
        public ObservableCollection<ClearDataProgressUIItem> ProgressList
        {
            get { return clearDataProgressList; }
            set
            {
                if (value != clearDataProgressList)
                {
                    clearDataProgressList = value;
                    if (!IsLoading)
                        RaisePropertyChanged("ProgressList");
                }
            }
        }

        /// <summary>
        /// Sets the status first, so the panel and message switch before any row changes. It then
        /// merges each entry by DataType: an existing row is updated in place and an unseen type
        /// appends a new row. Rows are never removed, so a type missing from a later report keeps
        /// its last figures, and two entries of the same type in one report land on one row with
        /// the later one winning.
        /// </summary>
        public void UpdateProgress(ClearDataProgressReport progressReport)
        {
            ClearDataStatus = progressReport.CurrentStatus;
            foreach (ClearDataInfo datainfo in progressReport.ProgressList)
            {
                var newInfo = GetProgressItemByType(datainfo.DataType);
                if (newInfo == null)
                {
                    newInfo = new ClearDataProgressUIItem(datainfo.DataType);
                    ProgressList.Add(newInfo);
                }

                newInfo.TaskName = datainfo.Description;
                newInfo.TotalCount = datainfo.TotalCount;
                newInfo.FinishedCount = datainfo.FinishCount;
                newInfo.Reason = datainfo.Reason;
            }
        }

        /// <summary>
        /// Linear search that returns the first row with the given type, or null when there is
        /// none, which UpdateProgress takes as the cue to add a row.
        /// </summary>
        private ClearDataProgressUIItem GetProgressItemByType(ClearDataType type)
        {
            return ProgressList.FirstOrDefault(q => q.DataType == type);
        }
        #endregion
    }
}
