/*
 * Keeps a shared list of batch jobs in step with the batch operation manager, and supplies the
 * commands behind the task view and the license registration dialogs. BatchOpModelCollection
 * builds one TasksContext on first access. Its JobContainers copy the visible entries of
 * BatchOpManager's list, with the most recently added first. Later additions, removals, progress
 * reports and completions are pushed into those containers through event handlers. Each command
 * derives from CommandBase and reads its inputs from the params array. The license commands take a
 * RegisterRadioLicenseContext as the first argument and move devices between its available and
 * selected collections, check license counts, reset its state or refilter devices; the rest write
 * a host ID to a file or open the application license dialog.
 */
using System;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using CommonException = Pritatro.Common.CustomException.CommonException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    #region batchop related commands

    /// <summary>
    /// Holds the single TasksContext used by the task view; the context, its container list and the
    /// subscription to the manager's list are all created on the first read of Instance.
    /// </summary>
    public static class BatchOpModelCollection
    {
        /// <summary>
        /// Serialises the first-time build, so two threads cannot each create a context and
        /// subscribe the change handler twice.
        /// </summary>
        private static readonly object padLock = new object();

        // RP4.C - Start Thread Safe Singleton Pattern 
        // https://msdn.microsoft.com/en-us/library/ff650316.aspx
        private static TasksContext instance;
        public static TasksContext Instance
        {
            get
            {
                // Both the null check and the build run inside the lock, so every read of Instance
                // takes the lock briefly, not just the first.
                lock (BatchOpModelCollection.padLock)
                {
                    if (BatchOpModelCollection.instance == null)
                    {
                        BatchOpModelCollection.instance = new TasksContext();
                        ObservableCollection<JobContainer> containers = new ObservableCollection<JobContainer>();

                        // Iterates a ToList snapshot, so building containers is not affected by
                        // changes to the manager's list during the loop.
                        var items = BatchOpManager.Instance.BatchOpList.ToList();

                        foreach (var item in items)
                        {
                            if (item.IsVisible)
                            {
                                var cnt = Create(item);

                                // Inserting at index 0 reverses the manager's order, e.g. a list
                                // [A, B, C] becomes containers [C, B, A]; entries with IsVisible
                                // false get no container.
                                containers.Insert(0, cnt);
                            }
                        }

                        // The collection is attached only once it is fully populated, so readers
                        // never see a half-built list.
                        BatchOpModelCollection.instance.JobContainers = containers;

                        // Subscribes after the initial copy, and only once because this block runs
                        // once, so later changes reach the handler without duplicates.
                        BatchOpManager.Instance.BatchOpList.CollectionChanged += BatchOpList_CollectionChanged;
                    }

                    return BatchOpModelCollection.instance;
                }
            }
        }
        // RP4.C - End Thread Safe Singleton Pattern

        private static void BatchOpList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; Replace, Move and Reset changes leave JobContainers
            // as they are. The handler relies on instance being set, which holds because the
            // subscription is made after the assignment.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {

                foreach (IBatchOp item in e.NewItems)
                {
                    if (item.IsVisible)
                    {
                        var cnt = Create(item);

                        // New visible operations go to the top, matching the newest-first order
                        // built in Instance.
                        BatchOpModelCollection.instance.JobContainers.Insert(0, cnt);
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (IBatchOp item in e.OldItems)
                {
                    // Matches by ID rather than by reference; a removed operation that never got a
                    // container, such as an invisible one, finds nothing and is ignored.
                    var cnt = BatchOpModelCollection.instance.JobContainers.Where(rc => rc.ID == item.ID).FirstOrDefault();
                    if (cnt != null)
                    {
                        BatchOpModelCollection.instance.JobContainers.Remove(cnt);
                    }
                }
            }
        }


        /// <summary>
        /// Copies the operation's current fields into a new container and attaches two handlers
        /// that keep it updated; both delegates capture cntr and item, so the container stays
        /// reachable as long as the operation holds them.
        /// </summary>
        private static JobContainer Create(IBatchOp item)
        {
            JobContainer cntr = new JobContainer
            {
                ID = item.ID,
                Type = item.Type,
                Status = item.Status,
                ContainerName = item.JobName,
                ItemsCompleted = item.CurrentItemIndex,
                TotalCount = item.TotalItemCount,
                CreatedTime = item.CreatedTime
            };

            item.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e)
            {
                // Each progress report overwrites percentage, comment, item index and status; a
                // null UserState clears the comment to an empty string.
                cntr.ProgressPercentage = e.ProgressPercentage;
                cntr.Comments = (e.UserState != null) ? e.UserState.ToString() : string.Empty;
                cntr.ItemsCompleted = (sender as IBatchOp).CurrentItemIndex;
                cntr.Status = (sender as IBatchOp).Status;
            };

            item.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // Cleared first, so a finished job shows an error message only when this
                // completion carries an Error.
                cntr.UnhandledExceptionMsg = null;
                cntr.Status = item.Status;
                cntr.ItemsCompleted = (sender as IBatchOp).CurrentItemIndex;
                // The total is raised when the operation ran past its announced count, e.g. total
                // 10 with final index 12 becomes 12; it is never lowered.
                cntr.TotalCount = System.Math.Max(cntr.TotalCount, ((IBatchOp)sender).CurrentItemIndex);
                cntr.InitializationError = item.InitializationError;
                
                if (e.Error != null)
                {
                    // The full exception text goes into Comments, while UnhandledExceptionMsg
                    // below receives a shorter, user-facing message.
                    cntr.Comments = e.Error.ToString();

                    var tempEx = e.Error;
                    CommonException cmExp = null;

                    //? Find the first CommonException in the exception chain for error.
                    string errorMessage = null;
                    // Walks down the InnerException chain and stops at the first CommonException.
                    while (tempEx != null)
                    {
                        var ex = tempEx as CommonException;

                        if (ex != null)
                        {
                            // For the three license-related error codes the exception's own
                            // Message is used; any other code becomes the bracket resources around
                            // "#" and the code, followed by the resource text for ErrorId, e.g.
                            // code 42 gives "[#42]" plus that text.
                            cmExp = ex;

                            // RM-3907: We don't choose common error message for LicenseServerCommonException exception which
                            // has already got its exception message in ErrorKey.Message.
                            errorMessage = cmExp.ErrorCode == (int)CommonErrorCode.NoAuthFileFound
                                           || cmExp.ErrorCode == (int)CommonErrorCode.Hostid_error
                                           || cmExp.ErrorCode == (int)CommonErrorCode.LicenseAuthenticationIsRequired
                                            ? ex.Message
                                            : Resources.Left_Square_Brackets + "#" + cmExp.ErrorCode.ToString() + Resources.Right_Square_Brackets + ResourcesWrapper.GetResourceValue(cmExp.ErrorId);
                            break;
                        }

                        tempEx = tempEx.InnerException;
                    }

                    // Reached when the chain holds no CommonException, or when the chosen message
                    // came back empty; the generic Unknown message is used instead.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        //? Standard message for exceptions other than CommonException this indicates something wrong(exception) with our software directly.
                        errorMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.Unknown.ToString());
                    }

                    cntr.UnhandledExceptionMsg = errorMessage;

                    // The error is logged together with the container name, so the failing job can
                    // be identified in the log.
                    LogManager.GetLogger("RMC_Logger").Error(e.Error, "BatchOp unhandled exception", cntr.ContainerName);
                }

                // Only a Completed status brings the task view pane forward; failed or cancelled
                // runs do not.
                if (cntr.Status == JobContainerStatus.Completed)
                {
                    // Activate BatchModeOperationPad
                    try
                    {
                        // Any exception from resolving the aggregator or publishing is swallowed,
                        // so this UI step never disrupts completion handling.
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.TaskView);
                    }
                    catch
                    {
                        // who cares, it is just a UI!
                    }
                }
            };

            return cntr;   
        }
    }

    /// <summary>
    /// Returns the job container guid behind a task-view entry, but only after confirming that the
    /// server still has that container.
    /// </summary>
    class GetBatchOpCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            JobContainer item = (JobContainer)paras[0];
            // ID is nullable, and .Value throws InvalidOperationException when it has no value.
            IBatchOp op = BatchOpManager.Instance.Find(item.ID.Value);

            //? Check wheter job is deleted in the server.
            var jobContainerInServer = ServerAccessor.GetInstance(true, false).GetJbcSummary(op.JobContainerGuid);
            // A null summary means the server no longer has the container; a localized exception
            // is thrown instead of returning the guid.
            if (jobContainerInServer == null)
            {
                throw new LegacyCommonException(Resources.RMC_JobJobContainerDeleted);
            }

            return op.JobContainerGuid;
        }
    }

    class CancelBatchOpCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            JobContainer item = (JobContainer)paras[0];

            // Cancelling is enabled for Ready, New, Running and Failed; Completed and any other
            // status disable it.
            return item.Status == JobContainerStatus.Ready
                   || item.Status == JobContainerStatus.New
                   || item.Status == JobContainerStatus.Running
                   || item.Status == JobContainerStatus.Failed;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            JobContainer item = (JobContainer)paras[0];
            IBatchOp op = BatchOpManager.Instance.Find(item.ID.Value);

            // An operation no longer known to the manager is skipped, but true is still returned.
            // CancelAsync only requests cancellation; the final status arrives through the
            // completion handler wired in Create.
            if (op != null)
            {
                op.CancelAsync();
            }

            return true;
        }
    }

    class ClearBatchOpCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // Any removal the manager reports as a Remove change reaches JobContainers through
            // BatchOpList_CollectionChanged.
            BatchOpManager.Instance.ClearOldBatchOp();

            return true;
        }
    }
    #endregion

    #region RM-3210

    /// <summary>
    /// Moves devices from the available list to the selected list, after checking that the ticked
    /// licenses can cover the larger selection.
    /// </summary>
    class AddSelectedDevices : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            var eidContext = paras[0] as RegisterRadioLicenseContext; 

            if (eidContext == null)
            {
                return false;
            }
            

            // paras[1] is unboxed to bool; when it is true the selection checks below are skipped,
            // so the command is enabled whenever a context is present.
            bool isPA = (bool)paras[1];
            if (!isPA)
            {
                // In single radio mode at most one device may be selected: a selected count of
                // exactly 1 disables the command, and so does having nothing picked in the
                // available grid.
                if (eidContext.IsSingleRadioOperation)
                {
                    if (eidContext.SROSeletedRadioContext.Devices.Count == 1)
                    {
                        return false;
                    }

                    if (!eidContext.SROAvailableRadioContext.SelectedDevices.Any())
                    {
                        return false;
                    }
                }
                else
                {
                    if (!eidContext.AvailableListBoxSelectedItems.Any())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }
            bool isPA = (bool)paras[1];
            var eidContext = paras[0] as RegisterRadioLicenseContext; 
            if (eidContext == null)
            {
                return null;
            }

            // Only licenses ticked in EIDDetails take part in the count checks below.
            var selectedEIDs = eidContext.EIDDetails.Cast<EIDDetail>().Where(ed => ed.IsSelected).ToList();

            int reduceCount;
            // reduceCount is the size the selected list would reach after the move, e.g. 3 devices
            // already selected plus 2 highlighted gives 5.
            if (!eidContext.IsSingleRadioOperation) // batch licensing
            {
                List<RadioBase> ListBoxSelctedItems = null;
                if (isPA)
                {
                    // With isPA set, every available device is counted, not just the highlighted
                    // ones.
                    ListBoxSelctedItems = eidContext.AvailableDevices.ToList();
                }
                else
                {
                    ListBoxSelctedItems = eidContext.AvailableListBoxSelectedItems.ToList();
                }

                var selectedCount = eidContext.SelectedDevices.Count;

                var availableCount = ListBoxSelctedItems.Count;

                reduceCount = selectedCount + availableCount;
            }
            else // single radio licensing
            {
                var sroSelectedItems = eidContext.SROAvailableRadioContext.SelectedDevices.ToList();

                var selectedCount = eidContext.SROSeletedRadioContext.Devices.Count;

                var availableCount = sroSelectedItems.Count;

                reduceCount = selectedCount + availableCount;
            }

            // Under PBA each ticked license is checked on its own, e.g. counts 4 and 6 against
            // reduceCount 5 fail because 4 - 5 < 0. Identifiers other than PBA and PCR skip the
            // count checks entirely.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PBA)
            {
                // If any license is not available then raise notification.
                if (selectedEIDs.Any(eidDetail => (eidDetail.AvailableCount - reduceCount) < 0))
                {
                    InteractionFactory.GetInstance().ShowNotificationDialog(Resources.InvalidMovingToSelectedDevice, Resources.Validator_MessageBox_Caption);
                    return null;
                }
            }
            else if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                // The feature count have to match selected devices count, otherwise it is invalid to operate.
                var featureCount = new Dictionary<string, int>();
                // Under PCR counts are summed per FeatureNameTag, e.g. two licenses with the same
                // tag and counts 3 and 4 total 7, which passes reduceCount 5 although neither
                // would alone.
                foreach (var detail in selectedEIDs)
                {
                    var key = (detail as PCREIDDetail).FeatureNameTag;
                    if (featureCount.Keys.Contains(key))
                    {
                        featureCount[key] += detail.AvailableCount;
                    }
                    else
                    {
                        featureCount.Add(key, detail.AvailableCount);
                    }
                }

                // If any tag's total falls short, a notification is shown and no device is moved.
                if (featureCount.Values.Any(count => (count - reduceCount) < 0))
                {
                    InteractionFactory.GetInstance().ShowNotificationDialog(Resources.InvalidMovingToSelectedDevice, Resources.Validator_MessageBox_Caption);
                    return null;
                }
            }

            if (!eidContext.IsSingleRadioOperation) // batch licensing
            {
                List<RadioBase> radioDeviceNeedToMove = new List<RadioBase>();
                if (isPA)
                {
                    radioDeviceNeedToMove = eidContext.AvailableDevices.ToList();
                }
                else
                {
                    radioDeviceNeedToMove =  eidContext.AvailableListBoxSelectedItems.ToList();
                }

                // Each device is added to SelectedDevices and then removed from AvailableDevices;
                // looping over the ToList copy keeps the loop valid while those collections
                // change.
                foreach (var selectedDevices in radioDeviceNeedToMove)
                {
                    eidContext.SelectedDevices.Add(selectedDevices);
                    eidContext.AvailableDevices.Remove(selectedDevices);
                }
            }
            else if (eidContext.SROAvailableRadioContext != null && eidContext.SROSeletedRadioContext != null) // single radio licensing
            {
                // Only the first picked device is moved, in line with the one-device limit in
                // CanExecute.
                var newSelectedDevice = eidContext.SROAvailableRadioContext.SelectedDevices[0];
                if (newSelectedDevice != null)
                {
                    // remove the device which is selected in available list
                    eidContext.SROAvailableRadioContext.Devices.Remove(newSelectedDevice);

                    // clear selected devices for available list radio grid in user license to refresh UI
                    eidContext.SROAvailableRadioContext.SelectedDevices.Clear();

                    // add device into selected grid
                    eidContext.SROSeletedRadioContext.Devices.Add(newSelectedDevice);

                    // clear selected devices for selected list radio grid in user license to refresh UI
                    eidContext.SROSeletedRadioContext.SelectedDevices.Clear();
                }
            }

            return null;         
        }
    }

    class ClearAllCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }
            var eidContext = paras[0] as RegisterRadioLicenseContext; 
            if (eidContext == null)
            {
                return false;
            }

            // Disabled only when every part is empty: no available devices, no selected devices,
            // no license details and an empty EIDString.
            if (!eidContext.AvailableDevices.Any() 
                && !eidContext.SelectedDevices.Any() 
                && !eidContext.EIDDetails.Any() 
                && string.IsNullOrEmpty(eidContext.EIDString))
                 {
                     return false;
                 }
            return true;
        }


        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            var eidContext = paras[0] as RegisterRadioLicenseContext; 
            
            if (eidContext == null)
            {
                return null;
            }

            if (!eidContext.IsSingleRadioOperation)
            {
                // Confirmation is asked only in batch mode when devices are selected; declining
                // returns before anything is cleared.
                if (eidContext.SelectedDevices.Any())
                {
                    if (!InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.Licenses_Warning_ClearAll, Resources.RMC_Confirmation))
                    {
                        return null;
                    }
                }

                // The highlight lists are cleared before the device lists whose items they refer
                // to.
                eidContext.SelectedListBoxSelctedItems.Clear();
                eidContext.AvailableListBoxSelectedItems.Clear();
                eidContext.AvailableDevices.Clear();
                eidContext.SelectedDevices.Clear();
            }
            else // in user specialize card page, maybe has only one device
            {
                // In single radio mode the selected device is returned to the available grid
                // rather than dropped; only Devices[0] is moved, matching the one-device limit.
                var sroContext = eidContext.SROSeletedRadioContext;
                if (sroContext.Devices != null && sroContext.Devices.Any())
                {
                    var selectedDevice = eidContext.SROSeletedRadioContext.Devices[0];
                    // add the selected devices into available gird
                    eidContext.SROAvailableRadioContext.Devices.Add(selectedDevice);

                    // clear selected devices for available radio grid in user license
                    eidContext.SROAvailableRadioContext.SelectedDevices.Clear();
                    
                    // clear all selected devices info in selected grid of user license
                    sroContext.SelectedDevices.Clear();
                    
                    // clear all the device info in selected grid of user license
                    sroContext.Devices.Clear();
                }
            }

            // License details, history, input text and the change source are reset in both modes.
            eidContext.EIDHistory.Clear();
            eidContext.EIDDetails.Clear();
            eidContext.SelectChangeSource = null;
            eidContext.EIDString = string.Empty;
            eidContext.SelectedItem = string.Empty;
            eidContext.EidList.Clear();

            eidContext.NoDeviceWarning = string.Empty;

            return null;
        }
    }

    /// <summary>
    /// Rebuilds the available device list after a license tick changes, asking for confirmation
    /// when selected devices would be lost.
    /// </summary>
    class FilterAvailableDevicesCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // Needs both the context and a group id; paras[1] is unboxed to int.
            if (paras.Length < 2)
            {
                return null;
            }

            var eidContext = paras[0] as RegisterRadioLicenseContext; 
            var groupId = (int)paras[1];

            // SelectChangeSource names the license whose tick changed; without a context or a
            // change source the command does nothing.
            if (eidContext?.SelectChangeSource == null)
            {
                return null;
            }

            if (!eidContext.IsSingleRadioOperation && eidContext.SelectedDevices.Any())
            {
                bool confirmed = false;
                // The dialog is shown through Dispatcher.Invoke, so it runs on the UI thread and
                // blocks until answered; the answer reaches confirmed through the lambda.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        confirmed = InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.Licenses_Warning_Radio_Feature_Mismatch, Resources.RMC_Confirmation);
                    });

                if (!confirmed)
                {
                    // Restore License which has been selected.
                    foreach (EIDDetail detail in eidContext.EIDDetails)
                    {
                        // On decline, the tick of the license that triggered the change is flipped
                        // back and the devices are left untouched.
                        if (detail.Equals(eidContext.SelectChangeSource))
                        {
                            detail.IsSelected = !detail.IsSelected;
                            break;
                        }
                    }

                    return null;
                }

            }

            // In single radio mode the command ends here without refiltering.
            if (!eidContext.IsSingleRadioOperation)
            {
                var selectedEids = eidContext.EIDDetails.Where(eidDetail => eidDetail.IsSelected).ToList();
                //? if all selected licenses are not selected clean selected devices
                eidContext.SelectedListBoxSelctedItems.Clear();
                eidContext.AvailableListBoxSelectedItems.Clear();
                // All four device collections are emptied before refiltering, so earlier
                // selections are dropped even while licenses remain ticked.
                eidContext.AvailableDevices.Clear();
                eidContext.SelectedDevices.Clear();

                if (!selectedEids.Any())
                {
                    // No license selected show empty device grid.
                    eidContext.NoDeviceWarning = string.Empty;
                    return null;
                }

                //? performance measurement for filtering the available devices.
                OperationInfo op = new OperationInfo(OperationType.PCMAllRadioFilter, "Filter CFS");
                foreach (var eid in selectedEids)
                {
                    // The ActivationID of each ticked license is recorded as a parameter of the
                    // measurement.
                    op.AddOrUpdateParameter(eid.ActivationID, string.Empty);
                }

                using (PerformanceMeasure.StartNewAutomatic(op, null))
                {
                    // The call runs inside the using block, so its duration is measured; the
                    // warning below is derived from AvailableDevices after it returns.
                    LocalService.GetAvailableDevices(eidContext.AvailableDevices
                        , eidContext.SelectedDevices
                        , eidContext.SelectedGroup.ID
                        , selectedEids
                        , groupId);
                }

                eidContext.NoDeviceWarning = eidContext.AvailableDevices.Any() ? string.Empty : Resources.Licenses_No_Available_Radio;
            }

            return null;
        }
    }

    class GetHostIdFileCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            try
            {
                // The host ID is generated before the dialog opens, so a failure here also ends in
                // the error thrown below.
                string hostID = ServiceContainer.Instance.AppLicenseService.GenerateHostID();

                using (System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog())
                {
                    saveDialog.Filter = "Text Files | *.txt";
                    // The dialog starts in the last saved folder; after OK the chosen folder is
                    // stored and saved for the next use.
                    saveDialog.InitialDirectory = UserConfig.GetValidFolder(UserConfig.Settings.Get_HostID_Folder);
                    saveDialog.FilterIndex = 1;
                    saveDialog.DefaultExt = "txt";
                    saveDialog.FileName = "HostID.txt";
                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string fileName = saveDialog.FileName;
                        if (!String.IsNullOrEmpty(fileName))
                        {
                            string directory = System.IO.Path.GetDirectoryName(fileName);
                            if (!String.IsNullOrEmpty(directory))
                            {
                                UserConfig.Settings.Get_HostID_Folder = directory;
                                UserConfig.Settings.Save();
                            }
                        }

                        //RM-4925 Save the host-id to a file.
                        StreamWriter stream = new StreamWriter(saveDialog.OpenFile());
                        // The stream comes from the dialog's OpenFile, which opens the chosen file
                        // for writing; the host ID is written as a single line.
                        stream.WriteLine(hostID);
                        stream.Flush();
                        stream.Close();
                    }
                }
            }
            catch
            {
                // Any exception from generation, the dialog, the settings save or the write is
                // replaced by one localized exception, and the original is not kept.
                throw new LegacyCommonException(Resources.RMC_License_GetHostID_Error);
            }

            // Returns null whether the file was saved or the dialog was cancelled.
            return null;
        }
    }

    /// <summary>
    /// Lets the user choose a license file; cancelling yields an empty path and keeps the previous
    /// LicenseFile.
    /// </summary>
    class OpenLicenseFileCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            var context = paras[0] as RegisterApplicationLicenseContext;
            if (context == null)
            {
                return null;
            }

            string path = Interaction.ShowOpenFileDialogForLicense();
            if (!string.IsNullOrEmpty(path))
            {
                context.LicenseFile = path;
            }

            return null;
        }
    }

    class PrepareRegisterAppLicenseDialogCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // A new context is created on each run, so no earlier input carries into the dialog.
            RegisterApplicationLicenseContext context = new RegisterApplicationLicenseContext();

            Interaction.ShowRegisterApplicationLicenseDialog(context);
            return null;
        }

        /// <summary>
        /// Whether the command can be executed
        /// </summary>
        /// <param name="paras">Command parameters (not used)</param>
        /// <returns>True if command can be execute; false otherwise</returns>
        public override bool CanExecute(params object[] paras)
        {
            // Enabled for PCR and PSR, and for PBA only when RadioCentral is false; any other
            // identifier disables the command.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR || (RuntimeInfo.PACIdentifier == PACIdentifier.PBA && !RuntimeInfo.RadioCentral) || RuntimeInfo.PACIdentifier == PACIdentifier.PSR)
            {
                return true;
            }

            return false;
        }
    }
    #endregion
}
