/*
 * Implements the configuration editor's archive commands: closing, opening and saving an archive,
 * writing to or cloning a device, protecting an archive, adding embedded sets, and routing help,
 * search, report and panel requests. Most actions pack the current configuration, the working file
 * path or the working archive GUID into an object array and pass it to a command on the shared
 * command handler. Exceptions are handed to the exception handler rather than rethrown. Opening
 * runs in a fixed order: a guard that may ask about unsaved work, then closing any open archive,
 * then the open itself. The open stores its file lock in a shared field, and closing disposes that
 * lock.
 */
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using System.IO;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Global;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using System.Security.AccessControl;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using System.ComponentModel;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    /// <summary>
    /// Configuration Editor ViewModel.
    /// </summary>
    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        /// <summary>
        /// Tears down the open archive. It navigates home, drops the per-archive data keyed by the
        /// configuration ID, unhooks and disposes the configuration, then refreshes the I/O menu
        /// and resets the title and protection icon through events. IsClosing is true while these
        /// steps run.
        /// </summary>
        private void CloseArchive()
        {
            try
            {
                IsClosing = true;
                CommandProxy.NavigateToMainModuleCommand.Execute("Home");

                if (_configuration != null)
                {
                    // ID is nullable, so archive data is removed only when an ID exists; disposal
                    // below runs either way.
                    Guid? id = _configuration.ID;

                    if (id != null)
                    {
                        CpsOperation.Instance.RemoveXpbaData(id.Value);
                    }

                    DisposeConfigurationForCloseArchive();
                }

                // These run even when no configuration was open. The title event is published with
                // null and the protection icon with Unlocked.
                RefreshCpsIoMenuButton();
                EventAggregator.GetEvent<UpdateArchiveTitleEvent>().Publish(null);
                EventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(ArchiveProtectionState.Unlocked);

                IsClosing = false;
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
            finally
            {
                // Released in finally, so a failure during teardown does not keep the lock taken
                // by DoOpenArchive.
                _fileLock?.Dispose();

                // Makes sure no race condition is occurred when Closing Archive.
                CpsOperation.Instance.ClearArchiveManager();
            }
        }

        /// <summary>
        /// Removes every handler this view model attached to the configuration, its active set
        /// category and that category's active set, then disposes the configuration and clears the
        /// field. It is called only after a non-null check on _configuration. Clearing the field
        /// makes later null checks, such as those in CanPrepareReports, see no open configuration.
        /// </summary>
        private void DisposeConfigurationForCloseArchive()
        {
            if (_configuration.ActiveSetCategory != null)
            {
                _configuration.ActiveSetCategory.PropertyChanged -= configuration_ActiveSetCategory_PropertyChanged;
                _configuration.ActiveSetCategory.ActiveSetChanging -= configuration_ActiveSetChanging;

                // A category may have no active set, so the set's handler is removed only when one
                // is present.
                if (_configuration.ActiveSetCategory.ActiveSet != null)
                {
                    _configuration.ActiveSetCategory.ActiveSet.PropertyChanged -= ActiveSet_PropertyChanged;
                }
            }

            _configuration.ActiveSetCategoryChanging -= configuration_ActiveSetCategoryChanging;
            _configuration.PropertyChanged -= configuration_PropertyChanged;
            _configuration.DisposeForCloseArchive();
            _configuration = null;
        }

        /// <summary>
        /// Differs from SaveArchive only by passing true to DoSaveCpsConfiguration.
        /// </summary>
        private void PrepareSaveAsArchive()
        {
            DoSaveCpsConfiguration(true);
        }

        private void SaveArchive()
        {
            DoSaveCpsConfiguration(false);
        }

        /// <summary>
        /// Enabled only while the editor is active and the handler's save command accepts the
        /// configuration and working file path, packed in that order.
        /// </summary>
        private bool CanSaveArchive()
        {
            return IsConfigEditorActive() && ServiceProxy.CommandHandler.SaveArchiveCommand.CanExecute(new object[] { _configuration, _workingConfigFilePath });
        }

        /// <summary>
        /// Returns the string produced by the handler's save-as preparation. It returns null when
        /// the result is not a string or when the command throws; the error is reported, not
        /// rethrown, so callers must handle null.
        /// </summary>
        private string DoPrepareSaveAsArchive()
        {
            string result = null;

            try
            {
                result = ServiceProxy.CommandHandler.PrepareSaveAsArchiveCommand.Execute(new object[] { _configuration, _workingConfigFilePath }) as string;
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }

            return result;
        }

        /// <summary>
        /// A true result from HandleCurrentArchive means leaving was cancelled, so nothing is
        /// closed or opened. The current archive is closed before the new path is requested, so if
        /// no path comes back the editor stays closed.
        /// </summary>
        private void PrepareOpenArchive()
        {
            if (HandleCurrentArchive())
            {
                return;
            }

            if (IsConfigEditorActive())
            {
                CloseArchive();
            }

            DoPrepareOpenArchive();
        }

        private void DoPrepareOpenArchive()
        {
            try
            {
                // A null or empty path, or a result that is not a string, ends the open with no
                // further change.
                string filePath = ServiceProxy.CommandHandler.PrepareOpenArchiveCommand.Execute() as string;

                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }

                DoOpenArchive(filePath);
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
        }

        /// <summary>
        /// Unlike PrepareOpenArchive, this checks that the file exists before touching the current
        /// archive, so a missing file leaves the open archive in place.
        /// </summary>
        private void OpenArchive(string filePath)
        {
            try
            {
                // A missing file is dropped from the recent list and reported as
                // CpsConfigFileNotExist with its path. The throw sends this through the same
                // handler, and the method then returns.
                if (!File.Exists(filePath))
                {
                    TryRemoveFileFromRecentlyOpenedFiles(filePath);

                    throw new Cps2Exception(Cps2ErrorCodes.CpsConfigFileNotExist, filePath);
                }
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
                return;
            }

            if (HandleCurrentArchive())
            {
                return;
            }

            if (IsConfigEditorActive())
            {
                CloseArchive();
            }

            // The folder is remembered only after a successful open. Any failure while saving the
            // setting is swallowed, so it cannot turn a completed open into a reported error.
            if (DoOpenArchive(filePath))
            {
                try
                {
                    // GetDirectoryName gives null for a root path, hence the null-or-empty check.
                    // For D:\Archives\a.arc it stores D:\Archives.
                    string folder = Path.GetDirectoryName(filePath);

                    if (!string.IsNullOrEmpty(folder))
                    {
                        UserConfig.Settings.Last_Accessed_Folder = folder;
                        UserConfig.Settings.Save();
                    }
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Returns true when switching away must be cancelled and false when the caller may go on.
        /// ReportInformation runs first on every call. With no active editor or no active set
        /// category there is nothing to protect, so the answer is false.
        /// </summary>
        private bool HandleCurrentArchive()
        {
            ReportInformation();

            if (!IsConfigEditorActive())
            {
                return false;
            }

            if (_configuration?.ActiveSetCategory == null)
            {
                return false;
            }

            return DoHandleCurrentArchive();
        }

        /// <summary>
        /// Takes one of two paths. In reduce-shareable-set mode with savable changes, the user
        /// chooses in a leave-configuration dialog. Otherwise the grid editor and the dirty top set
        /// are checked. Cancellation from the dialog or from the grid editor publishes
        /// LeavingSetCancelledEvent before returning true.
        /// </summary>
        private bool DoHandleCurrentArchive()
        {
            if (RuntimeInfo.IsReduceShareableSetMode && CanSaveConfiguration())
            {
                var leaveConfigurationConfirmationContext = new LeaveConfigurationConfirmationContext(Configuration.ID);
                // The dialog's preselected option is set before it is raised; see
                // SetPopupDefaultValue.
                SetPopupDefaultValue(leaveConfigurationConfirmationContext);

                ShowLeaveConfigurationConfirmationDialogRequest.Raise(new LeaveConfigurationConfirmationViewModel(EventAggregator, leaveConfigurationConfirmationContext) { Title = Resources.RMC_Title_LeaveConfiguration });
                if (leaveConfigurationConfirmationContext.IsConfirmed)
                {
                    // A confirmed Save lets the switch go on only if DoSaveConfiguration(true)
                    // succeeds; otherwise the user stays on the current archive. DoNotSave marks
                    // the document clean, so the discarded edits no longer count as unsaved. Any
                    // other option lets the switch proceed.
                    switch (leaveConfigurationConfirmationContext.Option)
                    {
                        case LeaveConfigurationOptions.Save:
                            if (DoSaveConfiguration(true))
                            {
                                return false;
                            }

                            //if user cancel save, still cancel archive switch
                            EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                            return true;

                        case LeaveConfigurationOptions.DoNotSave:
                            _configuration.BLDocument.SetDocumentClean();
                            return false;
                        default:
                            return false;
                    }
                }
                else //user cancel
                {
                    EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                    return true;
                }
            }
            else
            {
                // If leaving the grid editor is cancelled, the switch stops here. Otherwise only a
                // dirty top set triggers the confirmation, whose result decides the answer. A
                // clean or missing top set lets the switch go on.
                if (this.IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory))
                {
                    EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                    return true;
                }

                Set activeSet = this.GetTopSet(_configuration.ActiveSetCategory);

                if (activeSet != null && activeSet.IsDirty)
                {
                    return IsLeavingSetCancelled(isShowConfirmation: true);
                }
            }
            return false;
        }

        /// <summary>
        /// Preselects DoNotSave when the role check on an empty string returns true, and Save
        /// otherwise.
        /// </summary>
        private void SetPopupDefaultValue(LeaveConfigurationConfirmationContext leaveConfigurationConfirmationContext)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(string.Empty))
            {
                leaveConfigurationConfirmationContext.Option = LeaveConfigurationOptions.DoNotSave;
            }
            else
            {
                leaveConfigurationConfirmationContext.Option = LeaveConfigurationOptions.Save;
            }
        }

        /// <summary>
        /// Treats the open as successful only when the handler returns an ArchiveContext whose
        /// Successful flag is set. A thrown exception leaves the context null, which gives a null
        /// lock and false. On success the file is added to the recent list if it still exists, and
        /// the I/O menu button is refreshed.
        /// </summary>
        private bool DoOpenArchive(string filePath)
        {
            ArchiveContext context = null;

            try
            {
                context = ServiceProxy.CommandHandler.OpenArchiveCommand.Execute(new object[] { filePath }) as ArchiveContext;
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }

            // Stored before the success check so the failure branch can release a lock that a
            // failed open still handed back.
            _fileLock = context?.FileLock;
            bool result = context != null && context.Successful;

            if (result)
            {
                if (File.Exists(filePath))
                {
                    AddFileToRecentlyOpenedFiles(filePath);
                }

                RefreshCpsIoMenuButton();
            }
            else
            {
                _fileLock?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// With no working archive or an empty GUID, the handler is still asked, but with a null
        /// context, so the command itself decides. An exception counts as disabled.
        /// </summary>
        private bool CanWriteDevice()
        {
            try
            {
                ProgramDeviceContext context = null;

                if (_workingArchiveInfo != null && _workingArchiveInfo.Guid != Guid.Empty)
                {
                    context = new ProgramDeviceContext(_configuration, _workingArchiveInfo.Guid);
                }

                return ServiceProxy.CommandHandler.WriteDeviceCommand.CanExecute(new object[] { context });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
                return false;
            }
        }

        /// <summary>
        /// Uses _workingArchiveInfo without a null check; a null there throws and is reported like
        /// a failed write. After a successful write, archive infos are cleaned up against the
        /// current GUID and the icon moves to UnlockedAndProgrammed. A failed write skips both
        /// steps.
        /// </summary>
        private void WriteDevice()
        {
            try
            {
                ProgramDeviceContext context = new ProgramDeviceContext(Configuration, _workingArchiveInfo.Guid);
                ServiceProxy.CommandHandler.WriteDeviceCommand.Execute(new object[] { context });

                CpsOperation.Instance.CleanupUnusedArchiveInfos(_workingArchiveInfo.Guid);
                EventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(ArchiveProtectionState.UnlockedAndProgrammed);

            }
            catch (Exception error)
            {
                // Passes two flags and the failed command along with the error.
                ExceptionHandler.Receive(error, true, false, CommandProxy.WriteDeviceCommand);
            }
        }

        /// <summary>
        /// Same context rule as CanWriteDevice, applied to the clone preparation command.
        /// </summary>
        private bool CanPrepareCloneDevice()
        {
            try
            {
                ProgramDeviceContext context = null;

                if (_workingArchiveInfo != null && _workingArchiveInfo.Guid != Guid.Empty)
                {
                    context = new ProgramDeviceContext(_configuration, _workingArchiveInfo.Guid);
                }

                return ServiceProxy.CommandHandler.PrepareCloneDeviceCommand.CanExecute(new object[] { context });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
                return false;
            }
        }

        private void PrepareCloneDevice()
        {
            try
            {
                ProgramDeviceContext context = new ProgramDeviceContext(_configuration, _workingArchiveInfo.Guid);
                ServiceProxy.CommandHandler.PrepareCloneDeviceCommand.Execute(new object[] { context });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error, true, false, CommandProxy.PrepareCloneDeviceCommand);
            }
        }

        /// <summary>
        /// Asks the same clone command's CanExecute with the same context as CanPrepareCloneDevice,
        /// so both are enabled under identical conditions.
        /// </summary>
        private bool CanPrepareCloneExpress()
        {
            try
            {
                ProgramDeviceContext context = null;

                if (_workingArchiveInfo != null && _workingArchiveInfo.Guid != Guid.Empty)
                {
                    context = new ProgramDeviceContext(_configuration, _workingArchiveInfo.Guid);
                }

                return ServiceProxy.CommandHandler.PrepareCloneDeviceCommand.CanExecute(new object[] { context });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
                return false;
            }
        }


        /// <summary>
        /// Enabled only in the ConfigurationEditor module with at least one selected set whose
        /// parent category accepts permissions; only the first selected set's category is checked.
        /// Inside the editor it is enabled without asking the handler, because execution then uses
        /// the top set instead of the selection. Errors are reported with false as the second
        /// argument and disable the command.
        /// </summary>
        private bool CanPrepareAddShareableSetPermissions()
        {
            try
            {
                if (RuntimeInfo.ActiveMainModule != "ConfigurationEditor")
                {
                    return false;
                }

                if (SelectedSets.Count < 1 || !ArePermissionsApplicable(SelectedSets[0].Parent as SetCategory))
                {
                    return false;
                }

                if (IsInEditor)
                {
                    return true;
                }

                return ServiceProxy.CommandHandler.PrepareAddShareableSetPermissionsCommand.CanExecute(new object[] { SelectedSets });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error, false);
                return false;
            }
        }

        /// <summary>
        /// Same as PrepareCloneDevice except that the third ProgramDeviceContext argument is true
        /// and failures are reported against the express command.
        /// </summary>
        private void PrepareCloneExpress()
        {
            try
            {
                ProgramDeviceContext context = new ProgramDeviceContext(_configuration, _workingArchiveInfo.Guid, true);
                ServiceProxy.CommandHandler.PrepareCloneDeviceCommand.Execute(new object[] { context });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error, true, false, CommandProxy.PrepareCloneExpressCommand);
            }
        }

        /// <summary>
        /// Passes only the configuration ID. There is no try block here, so exceptions reach the
        /// caller.
        /// </summary>
        private void PrepareProtectArchive()
        {
            ServiceProxy.CommandHandler.ShowProtectArchiveCommand.Execute(new object[] { _configuration.ID });
        }

        /// <summary>
        /// Inside the editor, the command gets a one-item collection holding the active category's
        /// top set, and nothing happens without an active category or top set. Elsewhere the whole
        /// selection is passed.
        /// </summary>
        private void PrepareAddShareableSetPermissions()
        {
            try
            {
                if (IsInEditor)
                {
                    if (ActiveSetCategory != null)
                    {
                        Set set = this.GetTopSet(ActiveSetCategory);
                        if (set != null)
                        {
                            ServiceProxy.CommandHandler.PrepareAddShareableSetPermissionsCommand.Execute(new object[] { new ObservableCollectionFast<Set> { set } });
                        }
                    }
                }
                else
                {
                    ServiceProxy.CommandHandler.PrepareAddShareableSetPermissionsCommand.Execute(new object[] { SelectedSets });
                }
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
        }

        /// <summary>
        /// Stamps the working archive GUID onto the caller's context before running the check.
        /// </summary>
        private void PrepareCheckKeyViewPassword(CheckKeyViewPasswordContext checkKeyViewPasswordContext)
        {
            try
            {
                checkKeyViewPasswordContext.ArchiveId = _workingArchiveInfo.Guid;
                ServiceProxy.CommandHandler.PrepareCheckKeyViewPasswordCommand.Execute(new object[] { checkKeyViewPasswordContext });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
        }

        /// <summary>
        /// The command turns off once the check is cancelled or IsKeyViewPasswordValid holds true
        /// or false.
        /// </summary>
        private bool CanPrepareCheckKeyViewPassword(CheckKeyViewPasswordContext checkKeyViewPasswordContext)
        {
            return !checkKeyViewPasswordContext.IsCancelled && checkKeyViewPasswordContext.IsKeyViewPasswordValid == null;
        }

        /// <summary>
        /// Forwards the drop parameters unchanged.
        /// </summary>
        private void DropTreeNode(object[] paras)
        {
            try
            {
                ServiceProxy.CommandHandler.DropTreeNodeCommand.Execute(paras);
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
        }

        /// <summary>
        /// Exports the current configuration wrapped in a one-item list.
        /// </summary>
        private void ExportConfiguration()
        {
            try
            {
                ServiceProxy.CommandHandler.ExportConfigurationCommand.Execute(new object[] { new List<Configuration> { Configuration } });
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
        }

        /// <summary>
        /// Picks the field for the help window from the requesting view: the selected validation
        /// result for the validation view, or the selected warning for the warning view. With no
        /// selection, or from any other view, the event carries null.
        /// </summary>
        private void ShowHelpView(string originalView)
        {
            string relatedField = null;

            if (originalView == "ValidationResultsView")   // From the Tasks->Validation Results view
            {
                if (SelectedInvalidResult != null)
                {
                    relatedField = LocalServiceProxy.GetInstance().LocalService.ParseFieldPath(SelectedInvalidResult.ArrayFieldPath);
                }
            }
            else if (ConfigEditorViewModel.WarningMessagesView.Equals(originalView, StringComparison.Ordinal))   // From the Tasks->Warning Messages view
            {
                if (SelectedWarningResult != null)
                {
                    relatedField = LocalServiceProxy.GetInstance().LocalService.ParseFieldPath(SelectedWarningResult.ArrayFieldPath);
                }
            }

            EventAggregator.GetEvent<ShowHelpWindowRequestedEvent>().Publish(relatedField);
        }

        /// <summary>
        /// Each of these view commands only publishes the name of a docked panel to activate.
        /// </summary>
        private void ShowSearchView()
        {
            EventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.SearchResultsPanel);
        }

        private void ShowAnalyzeResultsView()
        {
            EventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.AnalyzerResultsPanel);
        }

        private void ShowCompareResultsView()
        {
            EventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.CompareResultsPanel);
        }

        private void ShowTasksView()
        {
            EventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.TasksPanel);
        }

        private void ShowValidationResultsView()
        {
            EventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.ValidationResultsPanel);
        }

        private void ShowWarningMessagesView()
        {
            EventAggregator.GetEvent<ActivateDockedPaneRequestedEvent>().Publish(DockPanelNames.WarningMessagesPanel);
        }

        /// <summary>
        /// A null path is ignored instead of being published.
        /// </summary>
        private void GotoField(RfGuiPath path)
        {
            if (path == null)
            {
                return;
            }

            EventAggregator.GetEvent<GoToInvalidItemRequestedEvent>().Publish(path);
        }

        private void ClearSearchResults()
        {
            SetEditorSearchContext.ClearSearchResult();
        }

        /// <summary>
        /// The search target is reset to the whole configuration before each search, so an earlier
        /// target does not carry over.
        /// </summary>
        private void SeachSetEditor()
        {
            SetEditorSearchContext.TargetNode = Configuration;
            ServiceProxy.CommandHandler.SearchRadioFeatureFieldsCommand.Execute(new object[] { SetEditorSearchContext });
        }

        /// <summary>
        /// Passes the grid's filter parameters straight through.
        /// </summary>
        private void GridSearch(object[] parameters)
        {
            ServiceProxy.CommandHandler.FilterCommand.Execute(parameters);
        }

        /// <summary>
        /// Reports use a radio model rebuilt by GetRadio; failures go to the handler.
        /// </summary>
        private void PrepareReports()
        {
            try
            {
                RadioBase radio = this.GetRadio();
                HandleReport(radio);
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
        }

        /// <summary>
        /// Converts the configuration's radio to a summary DTO and back to a UI model with a new
        /// configuration UUID. Each call makes a fresh UUID, so the radio checked in
        /// CanPrepareReports and the one reported differ in that field.
        /// </summary>
        private RadioBase GetRadio()
        {
            Pritatro.CommonCPS.Server.EntityModel.RadioSummaryDTO radioSummaryDTO = ModelConverter.ToRadioSummary(_configuration.Radio);
            radioSummaryDTO.ConfigurationUuid = Guid.NewGuid();
            return ModelConverter.ToUiModel(radioSummaryDTO);
        }

        /// <summary>
        /// Requires an open configuration with a radio; the handler then judges a one-item list.
        /// </summary>
        private bool CanPrepareReports()
        {
            try
            {
                if (_configuration != null && _configuration.Radio != null)
                {
                    RadioBase radio = this.GetRadio();
                    var rbs = new List<RadioBase> { radio };
                    return ServiceProxy.CommandHandler.PrepareReportsCommand.CanExecute(new object[] { rbs });
                }

                return false;
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
                return false;
            }
        }
        #region AddEmbeddedSet

        /// <summary>
        /// The access check runs inside the try block, so an access failure goes to the error
        /// handler and the flag is still reset.
        /// </summary>
        private void AddEmbeddedSet(SetCategory setCategory)
        {
            try
            {
                // Check access permission to the Resource.
                if (_configuration.ActiveSetCategory.IsShareable)
                {
                    ServiceProxy.LocalService.CheckRMClientUserAccessPermission();
                }
                else
                {
                    ServiceProxy.LocalService.CheckAccessForConfigurationResource(_configuration.ID.ToString(), "modify");
                }

                // Only three set names map to a key type; any other name gives null and takes the
                // ordinary add below.
                Server.CommonDBConstants.MatrixKeyType? e = GetAddableMatrixKeyTypeFromSetName(setCategory.Name);

                // In single operation mode, a key set that PreAddOneSet accepts is added through
                // the key command, with true and the category as extra arguments. Every other case
                // runs PreAddOneSet directly.
                if (RuntimeInfo.IsOperationModeSingle && e != null && ServiceProxy.CommandHandler.PreAddOneSet.CanExecute(new object[] { setCategory }))
                {
                    ServiceProxy.CommandHandler.PrepareAddKeyCommand.Execute(new object[] { e, true, setCategory });
                }
                else
                {
                    ServiceProxy.CommandHandler.PreAddOneSet.Execute(setCategory);
                }

                // The set list may have changed, so each command that depends on it re-evaluates
                // its enabled state.
                AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
            }
            catch (Exception error)
            {
                ExceptionHandler.Receive(error);
            }
            finally
            {
                this._noNeedToShowFields = false;
            }
        }

        /// <summary>
        /// Compares names exactly and case-sensitively; for example, "aesKeys" returns null.
        /// </summary>
        private Server.CommonDBConstants.MatrixKeyType? GetAddableMatrixKeyTypeFromSetName(string setName)
        {
            if (setName == "EnhancedPrivacyKeys")
            {
                return Server.CommonDBConstants.MatrixKeyType.EncryptionKeyId;
            }
            else if (setName == "RASKeys")
            {
                return Server.CommonDBConstants.MatrixKeyType.RAS;
            }
            else if (setName == "AESKeys")
            {
                return Server.CommonDBConstants.MatrixKeyType.AES;
            }

            return null;
        }
        #endregion AddEmbeddedSet
        /// <summary>
        /// AddSet and AddSetAndEdit share AddSetBase and differ only in the flag, which is true for
        /// the edit variant.
        /// </summary>
        private void AddSet()
        {
            AddSetBase(false);
        }

        private void AddSetAndEdit()
        {
            AddSetBase(true);
        }
    }
}
