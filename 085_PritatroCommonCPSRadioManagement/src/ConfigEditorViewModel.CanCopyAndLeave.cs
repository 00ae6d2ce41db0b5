/*
 * Holds the can-execute checks for the configuration editor's set commands, plus the handler that
 * runs when the user tries to leave the editor for another main module. Most checks first require
 * IsConfigEditorActive and a suitable selection, then pass the decision to the matching command on
 * ServiceProxy.CommandHandler. Where a check has a try block, any exception goes to
 * ExceptionHandler.Receive and the check returns false, so a failing check disables the command
 * instead of breaking the UI. The clipboard-related checks also post a warning to the warning
 * pane. OnActiveMainModuleChanging reports a cancel flag back to its caller through a shared list
 * and publishes either a cleanup event or a cancellation event.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        /// <summary>
        /// Works on a category passed in by the caller rather than on the view model's own
        /// selection. The null check comes before SelectedSets is read, so a null category gives
        /// false and not an exception. Exactly one selected set is required, and it is wrapped in a
        /// MoveSetContext inside a one-element array, which is the form MoveSetDown expects.
        /// </summary>
        private bool CanMoveEmbeddedSetDown(SetCategory setCategory)
        {
            try
            {
                return this.IsConfigEditorActive() && setCategory != null && setCategory.SelectedSets.Count == 1 && base.ServiceProxy.CommandHandler.MoveSetDown.CanExecute(new object[1]
                {new MoveSetContext()
                {
                  Set = setCategory.SelectedSets[0]
                }
                });
            }
            catch (Exception ex)
            {
                // Swallowing the exception here means a faulty check only greys out the command.
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }
        /// <summary>
        /// Same rule as the embedded variant, but it reads the editor's own _configuration and
        /// _selectedSets fields. A selection of zero or of two or more sets disables moving down.
        /// </summary>
        private bool CanMoveSetDown()
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;
                return this._configuration != null && this._selectedSets.Count == 1 && base.ServiceProxy.CommandHandler.MoveSetDown.CanExecute(new object[1]
                {new MoveSetContext()
                {
                    Set = this._selectedSets[0]
                }
                });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// The casts to object force a reference comparison of the two BLDocument instances, so the
        /// category must come from the very document the editor has open. A category from another
        /// open document with equal contents still fails.
        /// </summary>
        private bool CanPrepareAddMultipleSets(SetCategory setCategory)
        {
            try
            {
                return this.IsConfigEditorActive() && setCategory != null && this._configuration != null && (object)this._configuration.BLDocument == (object)setCategory.BLDocument && base.ServiceProxy.CommandHandler.PreBatchAddSetsCommand.CanExecute(setCategory);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Enabled only when the selection is a category and the active category is a top set. If
        /// _configuration is null, the property access throws, the catch below runs, and the result
        /// is false.
        /// </summary>
        private bool CanPrepareAssignSets()
        {
            try
            {
                return this.SelectedItemsType == SelectedType.Category && this.IsConfigEditorActive() && this._configuration.ActiveSetCategory.IsTopSet && base.ServiceProxy.CommandHandler.PrepareAssignSetsCommand.CanExecute(this._configuration.ActiveSetCategory);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Same gating as CanPrepareAssignSets: a category selection on a top set, then the
        /// command's own verdict for the active category.
        /// </summary>
        private bool CanPrepareCopySetsFromConfiguration()
        {
            try
            {
                return this.SelectedItemsType == SelectedType.Category && this.IsConfigEditorActive() && (this._configuration.ActiveSetCategory.IsTopSet && base.ServiceProxy.CommandHandler.PrepareCopySetsFromConfigurationCommand.CanExecute(this._configuration.ActiveSetCategory));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Shared by the copy and paste checks whenever the clipboard cannot be reached.
        /// </summary>
        private void DisplayClipboardWarning()
        {
            // Add the warning "cannot access clipboard" to the warning panel
            ObservableCollection<WarningResultItem> warningItems = 
                (ObservableCollection<WarningResultItem>)Configuration.Warnings.SourceCollection;
            // Reusing an existing clipboard warning keeps repeated failed checks from piling up
            // duplicate entries in the panel.
            ClipboardWarningResultItem clipboardWarning = 
                (ClipboardWarningResultItem)warningItems.OfType<ClipboardWarningResultItem>().FirstOrDefault();
            //If there is a warning already, lets reuse it. 
            if (clipboardWarning != null)
            {
                clipboardWarning.Description = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Cannot_access_clipboard;
            }
            else
            {
                warningItems.Add(new ClipboardWarningResultItem(null, MessageType.Warning, null, 
                    Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Cannot_access_clipboard));
            }
            // The count is taken after the add or update. For example, two unrelated warnings with
            // no clipboard warning yet give a count of 3, while a second failure still gives 3.
            var outputPaneItemChangedEventArgs = 
                    new KeyValuePair<DockPanelNames, int>(DockPanelNames.Warning, warningItems.Count);
            // Subscribers to this event get the Warning panel name and its new item count.
            EventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(outputPaneItemChangedEventArgs);
        }

        /// <summary>
        /// SelectedNodeTypes must hold exactly one entry, so a selection that mixes node types
        /// cannot be copied. The "category" tag tells CopySetsCommand that SelectedItems comes from
        /// the tree's category selection.
        /// </summary>
        private bool CanCopySets()
        {
            try
            {
                return this.IsConfigEditorActive() && this._configuration.ActiveSetCategory.IsTopSet && this.SelectedNodeTypes.Count<string>() == 1 && base.ServiceProxy.CommandHandler.CopySetsCommand.CanExecute(new object[3]
                {
                    this.SelectedItems,
                    this.SelectedItemsType,
                    "category"
                });
            }
            catch (DefaultClipboardException ex)
            {
                // DefaultClipboardException is caught ahead of the general handler, so only
                // clipboard failures raise the panel warning; both paths still log and return
                // false.
                DisplayClipboardWarning();
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Builds the same three-part argument as CanCopySets, but for one embedded category, and
        /// tags it "collection".
        /// </summary>
        private bool CanCopyEmbeddedSets(SetCategory setCategory)
        {
            try
            {
                if (!this.IsConfigEditorActive() || setCategory == null)
                    return false;
                Dictionary<SetCategory, List<Set>> objects = new Dictionary<SetCategory, List<Set>>();
                // ToList takes a snapshot of the current selection, so the dictionary holds a
                // separate list rather than the live SelectedSets collection.
                objects.Add(setCategory, setCategory.SelectedSets.ToList<Set>());
                return base.ServiceProxy.CommandHandler.CopySetsCommand.CanExecute(new object[3]
                {
                    objects,
                    this.SelectedItemsType,
                    "collection"
                });
            }
            catch (DefaultClipboardException ex)
            {
                // Clipboard failures here show the same reused panel warning as the top-level copy
                // check.
                DisplayClipboardWarning();
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// The paste arguments are built before the active-editor test, so they are constructed
        /// even when the editor is inactive.
        /// </summary>
        private bool CanPasteSets()
        {
            try
            {
                PasteSetsCommandArgs parameter = new PasteSetsCommandArgs(this.SelectedItems, this.SelectedItemsType);
                // Pasting also needs the active category to be a top set; the command itself
                // decides whether the clipboard content fits the selection.
                return this.IsConfigEditorActive() && this._configuration.ActiveSetCategory.IsTopSet && base.ServiceProxy.CommandHandler.PasteSetsCommand.CanExecute(parameter);
            }
            catch (DefaultClipboardException ex)
            {
                DisplayClipboardWarning();
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// The null check on the category guards the SelectedSets access in the same expression.
        /// </summary>
        private bool CanPrepareAddOneEmbeddedSetCopies(SetCategory setCategory)
        {
            try
            {
                return this.IsConfigEditorActive() && setCategory != null && base.ServiceProxy.CommandHandler.PrepareAddOneSetCopiesCommand.CanExecute(setCategory, setCategory.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }


        /// <summary>
        /// The category is taken from the parent of the first selected set. With no selection, or a
        /// parent that is not a SetCategory, null is passed and PrepareCopyAndAssignSetCommand
        /// decides what that means.
        /// </summary>
        private bool CanPrepareCopyShareableTopSet()
        {
            try
            {
                SetCategory setCategory = null;
                if (this.SelectedSets != null && this.SelectedSets.Any<Set>())
                    setCategory = this.SelectedSets[0].Parent as SetCategory;
                return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.PrepareCopyAndAssignSetCommand.CanExecute(setCategory, this.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Derives the category the same way as CanPrepareCopyShareableTopSet, but asks
        /// PrepareAddOneSetCopiesCommand instead.
        /// </summary>
        private bool CanPrepareAddOneSetCopies()
        {
            try
            {
                SetCategory setCategory = null;
                if (this.SelectedSets != null && this.SelectedSets.Any<Set>())
                    setCategory = this.SelectedSets[0].Parent as SetCategory;
                return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.PrepareAddOneSetCopiesCommand.CanExecute(setCategory, this.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Always enabled, whatever listField is, even when the editor is inactive.
        /// </summary>
        private bool CanPrepareSelectSet(ListField listField)
        {
            return true;
        }

        /// <summary>
        /// While IsInEditor is true, the command is enabled without consulting the handler;
        /// otherwise the current selection decides.
        /// </summary>
        private bool CanPrepareShowRelatedConfigurations()
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;
                if (this.IsInEditor)
                    return true;
                return base.ServiceProxy.CommandHandler.PrepareShowRelatedConfigurationsCommand.CanExecute(this.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// The embedded variant asks the same handler command about the given category's selected
        /// sets; a null category disables it.
        /// </summary>
        private bool CanPrepareShowEmbeddedSetsRelatedConfigurations(SetCategory setCategory)
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;
                if (setCategory == null)
                    return false;
                return base.ServiceProxy.CommandHandler.PrepareShowRelatedConfigurationsCommand.CanExecute(setCategory.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }
        
        /// <summary>
        /// Mirrors the related-configurations check for embedded sets, but asks
        /// PrepareShowRelatedSetsCommand.
        /// </summary>
        private bool CanPrepareShowEmbeddedSetsRelatedSets(SetCategory setCategory)
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;
                if (setCategory == null)
                    return false;
                return base.ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.CanExecute(setCategory.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Unlike CanPrepareShowRelatedSetsFromTree, there is no IsInEditor shortcut, so the
        /// handler always decides once the editor is active.
        /// </summary>
        private bool CanPrepareShowRelatedSets()
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;
                return base.ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.CanExecute(this.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Tree version of the related-sets check: being in the editor enables it outright.
        /// </summary>
        private bool CanPrepareShowRelatedSetsFromTree()
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;
                if (this.IsInEditor)
                    return true;
                return base.ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.CanExecute(this.SelectedSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        private bool CanPrepareSpellCheck()
        {
            try
            {
                // The whole configuration is passed, so the spell-check decision covers the entire
                // open configuration.
                return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.PrepareSpellCheckInConfigurationViewCommmand.CanExecute(this._configuration);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Has no try block, so exceptions reach the caller. The condition reduces to: inactive, no
        /// active category, or a top set while fields are not shown. For example, a non-top
        /// embedded category passes, and the handler is asked about its top set from GetTopSet; a
        /// top set needs _isShowingFields to be true.
        /// </summary>
        private bool CanPrepareSaveAsSetInConfiguration()
        {
            if (!this.IsConfigEditorActive() || this._configuration.ActiveSetCategory == null || (!this._configuration.ActiveSetCategory.IsTopSet || !this._isShowingFields) && this._configuration.ActiveSetCategory.IsTopSet)
                return false;
            return base.ServiceProxy.CommandHandler.PrepareSetSaveAsCommand.CanExecute(GetTopSet(this._configuration.ActiveSetCategory));
        }

        /// <summary>
        /// Both the full list of invalid items and the user's selection are passed, so the command
        /// can judge the selection against everything currently invalid.
        /// </summary>
        private bool CanResetFieldsInCurTopSet(ObservableCollection<InvalidResultItem> selectedItems)
        {
            try
            {
                // A missing configuration or Invalids view disables the command before
                // SourceCollection is read.
                if (this._configuration == null || this._configuration.Invalids == null)
                    return false;
                IEnumerable sourceCollection = this._configuration.Invalids.SourceCollection;
                return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.InvalidResetFieldsInCurTopSetCommand.CanExecute(sourceCollection, (object)selectedItems);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        private bool CanResetAllFieldsInConfiguration(ObservableCollection<InvalidResultItem> invalidItems)
        {
            try
            {
                // Only the invalid items passed in are offered to the command; the configuration's
                // own list is not read here.
                return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.InvalidResetAllFieldsCommand.CanExecute(invalidItems);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        /// <summary>
        /// Has no try block. The role monitor check comes before everything else, so a disallowed
        /// role disables saving even when the editor is active.
        /// </summary>
        private bool CanSaveConfiguration()
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(""))
            {
                return false;
            }

            // In reduced shareable-set mode saving covers the whole configuration, so the handler
            // is given _configuration; otherwise only the active category is saved and checked.
            if (RuntimeInfo.IsReduceShareableSetMode)
                return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.SaveConfigEditorCommand.CanExecute(this._configuration);
            return this.IsConfigEditorActive() && base.ServiceProxy.CommandHandler.SaveConfigEditorCommand.CanExecute(this._configuration.ActiveSetCategory);
        }

        private bool CanPrepareEmbeddedMoveSet(SetCategory setCategory)
        {
            try
            {
                // Moving an embedded set needs exactly one selected set in the given category.
                return this.IsConfigEditorActive() && setCategory != null && setCategory.SelectedSets.Count == 1 && base.ServiceProxy.CommandHandler.PrepareMoveEmbeddedSetCommand.CanExecute(setCategory.SelectedSets[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, (DelegateCommand)null);
                return false;
            }
        }

        private bool CanProtectArchive()
        {
            // CommandHandler is cast to the archive-password interface to reach
            // ShowProtectArchiveCommand, which is checked against the configuration's ID.
            return IsConfigEditorActive() && ((IArchivePasswordICommandImplementation)ServiceProxy.CommandHandler).ShowProtectArchiveCommand.CanExecute(_configuration.ID);
        }

        /// <summary>
        /// The list acts as an out parameter: element 0 is set true to cancel the module switch, so
        /// the caller must supply at least one element. Leaving it untouched lets the switch go
        /// ahead.
        /// </summary>
        private void OnActiveMainModuleChanging(List<bool> isChangingActiveMainModuleCancelledContainer)
        {

            // The information report is cleared before the early returns, so it is reset even when
            // the editor is not active.
            ReportInformation(null);

            if (!IsConfigEditorActive())
                return;
            if (_configuration == null || _configuration.ActiveSetCategory == null)
                return;

            // In reduced shareable-set mode, unsaved changes trigger a save-or-discard dialog for
            // the whole configuration instead of the per-set check below.
            if (RuntimeInfo.IsReduceShareableSetMode && _configuration.IsDirty)
            {
                LeaveConfigurationConfirmationContext confirmationContext = new LeaveConfigurationConfirmationContext(Configuration.ID);
                // Default values are applied to the context before the dialog is shown.
                SetPopupDefaultValue(confirmationContext);
                LeaveConfigurationConfirmationViewModel confirmationViewModel = new LeaveConfigurationConfirmationViewModel(
                                                                        EventAggregator, confirmationContext);
                confirmationViewModel.Title = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Title_LeaveConfiguration;
                ShowLeaveConfigurationConfirmationDialogRequest.Raise(confirmationViewModel);
                // IsConfirmed and Option are read right after Raise returns, so they must already
                // be filled in by then.
                if (confirmationContext.IsConfirmed)
                {
                    if (confirmationContext.Option == LeaveConfigurationOptions.Save)
                    {
                        // A failed save becomes a cancelled switch: the flag is true, the
                        // cancellation event is published, and cleanup is skipped so the unsaved
                        // work stays open.
                        isChangingActiveMainModuleCancelledContainer[0] = !DoSaveConfiguration(true);
                        if (isChangingActiveMainModuleCancelledContainer[0])
                        {
                            EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                            return;
                        }
                    }
                    // Reached after a successful save, or when a confirmed option other than Save
                    // discards the changes.
                    RequestConfigEditorCleanup();
                }
                else
                {
                    // Closing the dialog without confirming keeps the user in the editor.
                    isChangingActiveMainModuleCancelledContainer[0] = true;
                    EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                }
            }
            else if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory))
            {
                // The grid editor refused to let go of the active category, so the switch is
                // cancelled and listeners are told.
                EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                isChangingActiveMainModuleCancelledContainer[0] = true;
            }
            else
            {
                // Outside the reduced mode, only the top set owning the active category is checked
                // for unsaved changes.
                Set currentTopSet = GetTopSet(_configuration.ActiveSetCategory);
                if (currentTopSet == null || !currentTopSet.IsDirty)
                {
                    // A missing or clean top set needs no prompt, so cleanup is requested straight
                    // away.
                    RequestConfigEditorCleanup();
                    return;
                }
                // The flag takes IsLeavingSetCancelled's result directly, and cleanup follows only
                // when the switch goes ahead.
                isChangingActiveMainModuleCancelledContainer[0] = IsLeavingSetCancelled(true);
                if (!isChangingActiveMainModuleCancelledContainer[0])
                    RequestConfigEditorCleanup();
            }
        }

        private void RequestConfigEditorCleanup()
        {
            // Publishes with a null payload; subscribers to the event do the actual cleanup.
            EventAggregator.GetEvent<ConfigEditorCleanUpRequestedEvent>().Publish(null);
        }
    }
}
