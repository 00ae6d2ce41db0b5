/*
 * Handlers for the configuration editor's set commands: moving a set, navigating to a field,
 * assigning, copying, pasting and adding copies of sets. Each handler packs its arguments into an
 * object array and hands the real work to a command on ServiceProxy.CommandHandler. Afterwards it
 * calls RaiseCanExecuteChanged on the view model's commands so bound controls ask again whether
 * those commands are available. The assign, copy and paste handlers share one pattern. First,
 * IsLeavingGridEditorCancelled may stop the action. Next, the handler takes a snapshot of the
 * active category's sets and runs the command. Then, for a top-set category, it publishes a
 * tree-node update for every set that was not in the snapshot. Exceptions go to
 * ExceptionHandler.Receive, and clipboard failures also show a warning.
 */
#pragma warning disable 1584,1711,1572,1581,1580
using System;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Data;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Linq;
using Microsoft.Practices.Prism;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;
using Pritatro.CommonCPS.ResourceRepository;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using System.ComponentModel.Composition.Hosting;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    public partial class ConfigEditorViewModel : ContainerViewModelBase<Object>
    {
        /// <summary>
        /// Acts only on the first entry of _selectedSets, so it expects at least one set to be
        /// selected when the command runs.
        /// </summary>
        private void MoveSetUp()
        {
            try
            {
                ServiceProxy.CommandHandler.MoveSetUp.Execute(new object[] { new MoveSetContext { Set = _selectedSets[0] } });

                // For a top-set category, the set tree view is told to make the moved set its
                // active node so the tree selection follows the set.
                if (_configuration.ActiveSetCategory.IsTopSet)
                {
                    UpdateActiveNodeForSetTreeViewRequestedEventParam setDataContainer
                        = new UpdateActiveNodeForSetTreeViewRequestedEventParam { ActiveSet = _selectedSets[0] };

                    EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>()
                        .Publish(setDataContainer);
                }
                // The parent may not be a SetCategory; in that case the cast yields null and the
                // active-set update and refresh are skipped.
                var activeSetCategory = _selectedSets[0].Parent as SetCategory;
                if(activeSetCategory != null)
                {
                    // Making the moved set the category's ActiveSet keeps the category's current
                    // set in step with the selection after the move.
                    activeSetCategory.ActiveSet = _selectedSets[0];//update the active set
                    // The refresh event is keyed by the category's UIName, so only listeners for
                    // that category need to react.
                    EventAggregator.GetEvent<RefreshRequestedEvent>().Publish(activeSetCategory.UIName);
                }
                // Whether the set can move further up or down depends on its new position, so both
                // move commands are re-queried after every move.
                MoveSetUpCommand.RaiseCanExecuteChanged();
                MoveSetDownCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e1)
            {
                // Every general catch in this class passes (true, false). The clipboard catches
                // below pass false as the second argument instead.
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// The navigation command receives the whole configuration together with the target path
        /// and resolves the path against it.
        /// </summary>
        private void NavigateToField(RfGuiPath rfGuiPath)
        {
            try
            {
                ServiceProxy.CommandHandler.NavigateToFieldByInvalidMessageCommand.Execute(new object[] { _configuration,
                    rfGuiPath });
                // Only a GuiResultItem flagged IsUnloadedSet triggers the re-query of assign, copy
                // and save availability; other paths leave command state untouched.
                if (rfGuiPath is GuiResultItem && ((GuiResultItem)rfGuiPath).IsUnloadedSet)
                {
                    PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                    PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                    this.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                    this.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
                }
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// The batch-add handler receives only the category. After it runs, the embedded-set
        /// commands and the two add-set commands are re-queried, because the category's contents
        /// may have changed.
        /// </summary>
        private void PrepareAddMultipleSets(SetCategory setCategory)
        {
            try
            {
                ServiceProxy.CommandHandler.PreBatchAddSetsCommand.Execute(new object[] { setCategory });

                AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// isEmbedded starts as true and is passed by ref. If IsLeavingGridEditorCancelled returns
        /// true, the method returns before any command is refreshed. If the call sets isEmbedded to
        /// false, the assign handler is skipped, but the commands are still re-queried.
        /// </summary>
        private void PrepareAssignSets()
        {
            try
            {
                bool isEmbedded = true;
                if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref isEmbedded))
                {
                    return;
                }
                if (isEmbedded)
                {
                    // The ObservableCollection constructor copies the current items. This gives a
                    // snapshot of membership from before the handler runs, so later Contains
                    // checks are not made against the live collection the handler may change.
                    var activeSetCategorySets = new ObservableCollection<Set>(_configuration.ActiveSetCategory.Sets);

                    ServiceProxy.CommandHandler.PrepareAssignSetsCommand.Execute(new object[] {
                        _configuration.ActiveSetCategory });
                    // The following for statement updates the active node when the 1st set is loaded into the grid using the Assign.  We don't need to do this 
                    // when using the Add.

                    foreach (Set set in _configuration.ActiveSetCategory.Sets)
                    {
                        // Only sets missing from the snapshot are published. For example, if the
                        // category held A and B before assigning and holds A, B and C afterwards,
                        // only C is sent as the active node. Nothing is sent at all unless the
                        // category is a top set.
                        if (!activeSetCategorySets.Contains(set) && _configuration.ActiveSetCategory.IsTopSet)
                        {
                            UpdateActiveNodeForSetTreeViewRequestedEventParam setDataContainer
                                = new UpdateActiveNodeForSetTreeViewRequestedEventParam { ActiveSet = set };

                            EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>()
                                .Publish(setDataContainer);
                        }
                    }
                }
                // The command list here matches the one in the copy and paste handlers, so all
                // three leave the same set of commands refreshed.
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                AddTopSetCommand.RaiseCanExecuteChanged();
                CloseTopSetCommand.RaiseCanExecuteChanged();
                DiscardChangesCommand.RaiseCanExecuteChanged();
                DeleteSetsCommand.RaiseCanExecuteChanged();
                EditSetCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// Same flow as PrepareAssignSets, including the cancel check, the snapshot and the
        /// publishing of new top sets. The difference is that the active category is passed to the
        /// copy-from-configuration handler.
        /// </summary>
        private void PrepareCopySetsFromConfiguration()
        {
            try
            {
                bool isEmbedded = true;
                if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref isEmbedded))
                {
                    return;
                }
                if (isEmbedded)
                {
                    // A snapshot taken before the handler runs, so that sets the handler adds can
                    // be told apart from sets already there.
                    var setsInActiveSetCategory = new ObservableCollection<Set>(_configuration.ActiveSetCategory.Sets);
                    ServiceProxy.CommandHandler.PrepareCopySetsFromConfigurationCommand.Execute(new object[] { _configuration.ActiveSetCategory });

                    // The following for statement updates the active node when the 1st set is loaded into the grid using the Assign.  We don't need to do this
                    // when using the Add.
                    foreach (Set set in _configuration.ActiveSetCategory.Sets)
                    {
                        if (!setsInActiveSetCategory.Contains(set) && _configuration.ActiveSetCategory.IsTopSet)
                        {
                            UpdateActiveNodeForSetTreeViewRequestedEventParam setDataContainer
                                = new UpdateActiveNodeForSetTreeViewRequestedEventParam { ActiveSet = set };

                            EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>()
                                .Publish(setDataContainer);
                        }
                    }
                }

                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                AddTopSetCommand.RaiseCanExecuteChanged();
                CloseTopSetCommand.RaiseCanExecuteChanged();
                DiscardChangesCommand.RaiseCanExecuteChanged();
                DeleteSetsCommand.RaiseCanExecuteChanged();
                EditSetCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// Copies the current selection for the category-level copy. A DefaultClipboardException is
        /// handled separately from other failures: it shows the clipboard warning and is reported
        /// with false as the second flag.
        /// </summary>
        private void CopySets()
        {
            try
            {
                bool isEmbedded = true;
                if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref isEmbedded))
                {
                    return;
                }
                if (isEmbedded)
                {
                    var setsInActiveSetCategory = new ObservableCollection<Set>(_configuration.ActiveSetCategory.Sets);
                    // When the selection type is Configuration, the items to copy are built by
                    // PrepareSetCategoriesForCopyPasteConfiguration rather than taken straight
                    // from SelectedItems.
                    var selectedSets = SelectedItemsType != SelectedType.Configuration ? SelectedItems : PrepareSetCategoriesForCopyPasteConfiguration();
                    // The third argument, "category", tells the copy handler which kind of copy
                    // this is. CopyEmbeddedSets passes "collection" with a dictionary of sets
                    // instead.
                    ServiceProxy.CommandHandler.CopySetsCommand.Execute(new object[] { selectedSets, SelectedItemsType, "category" });

                    // The following for statement updates the active node when the 1st set is loaded into the grid using the Assign.  We don't need to do this  
                    // when using the Add.
                    foreach (Set set in _configuration.ActiveSetCategory.Sets)
                    {
                        if (!setsInActiveSetCategory.Contains(set) && _configuration.ActiveSetCategory.IsTopSet)
                        {
                            UpdateActiveNodeForSetTreeViewRequestedEventParam setDataContainer
                                = new UpdateActiveNodeForSetTreeViewRequestedEventParam { ActiveSet = set };

                            EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>()
                                .Publish(setDataContainer);
                        }
                    }
                }
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                AddTopSetCommand.RaiseCanExecuteChanged();
                CloseTopSetCommand.RaiseCanExecuteChanged();
                DiscardChangesCommand.RaiseCanExecuteChanged();
                DeleteSetsCommand.RaiseCanExecuteChanged();
                EditSetCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
            }
            catch (DefaultClipboardException ex)
            {
                DisplayClipboardWarning();
                ExceptionHandler.Receive(ex, false, false);
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// Copies only the selected sets of the given embedded category. The selection is wrapped
        /// as a one-entry dictionary from the category to a list of its selected sets. Unlike
        /// CopySets, no commands are re-queried afterwards.
        /// </summary>
        private void CopyEmbeddedSets(SetCategory setCategory)
        {
            try
            {
                bool isEmbedded = true;
                if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref isEmbedded))
                {
                    return;
                }
                if (isEmbedded)
                {
                    var selectedItems = new Dictionary<SetCategory, List<Set>>();
                    // ToList copies the current selection, so later changes to SelectedSets do not
                    // alter what is handed to the copy handler.
                    selectedItems.Add(setCategory, setCategory.SelectedSets.ToList());                    
                    ServiceProxy.CommandHandler.CopySetsCommand.Execute(new object[] { selectedItems, SelectedItemsType, "collection" });
                }
            }
            catch (DefaultClipboardException ex)
            {
                DisplayClipboardWarning();
                ExceptionHandler.Receive(ex, false, false);
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// Pastes into the active category and reports each failed item as an error row in the
        /// configuration's warnings list. Sets that appear after the paste become the active tree
        /// node when the category is a top set.
        /// </summary>
        private void PasteSets()
        {
            // The cast sits outside the try block, so a Warnings source that is not an
            // ObservableCollection<WarningResultItem> throws to the caller instead of reaching
            // ExceptionHandler.
            var outputResults = (ObservableCollection<WarningResultItem>)Configuration.Warnings.SourceCollection;

            try
            {
                bool isEmbedded = true;
                if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref isEmbedded))
                {
                    return;
                }
                if (isEmbedded)
                {
                    // Earlier warnings are cleared only when the paste actually goes ahead; a
                    // cancelled or non-embedded paste leaves them in place.
                    outputResults.Clear();

                    var setsFound = new ObservableCollection<Set>(_configuration.ActiveSetCategory.Sets);

                    var pasteCommandArgs = new PasteSetsCommandArgs(SelectedItemsType != SelectedType.Configuration ? SelectedItems
                        : PrepareSetCategoriesForCopyPasteConfiguration(), SelectedItemsType);
                    // The as-cast gives null when the handler returns anything other than a
                    // PasteCommandResult. In that case no failures are added.
                    var pasteResult = ServiceProxy.CommandHandler.PasteSetsCommand.Execute(new object[] { pasteCommandArgs }) as PasteCommandResult;

                    if (pasteResult != null)
                    {
                        // Each failure becomes an Error warning. Its path comes from GetPath,
                        // which may be null, and its text from the failure's ToString.
                        outputResults.AddRange(pasteResult.Failed.Select(fail => new WarningResultItem(GetPath(fail.Model),
                                                                MessageType.Error, null, fail.ToString())));
                    }
                    // Because the list was cleared just above, the count here is the number of
                    // failures from this paste. For example, three failed items publish
                    // (OutputPanel, 3). With no failures, no pane event is sent.
                    if (outputResults.Any())
                    {
                        var outputPane = new KeyValuePair<DockPanelNames, int>(DockPanelNames.OutputPanel, outputResults.Count);
                        EventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(outputPane);
                    }

                    // This code initially puts the top set selected if there was no selected set in the set tree.
                    foreach (Set set in _configuration.ActiveSetCategory.Sets)
                    {
                        if (!setsFound.Contains(set) && _configuration.ActiveSetCategory.IsTopSet)
                        {
                            UpdateActiveNodeForSetTreeViewRequestedEventParam setDataContainer
                                = new UpdateActiveNodeForSetTreeViewRequestedEventParam { ActiveSet = set };

                            EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>()
                                .Publish(setDataContainer);
                        }
                    }
                }
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                AddTopSetCommand.RaiseCanExecuteChanged();
                CloseTopSetCommand.RaiseCanExecuteChanged();
                DiscardChangesCommand.RaiseCanExecuteChanged();
                DeleteSetsCommand.RaiseCanExecuteChanged();
                EditSetCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                this.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
            }
            catch (DefaultClipboardException ex)
            {
                DisplayClipboardWarning();
                ExceptionHandler.Receive(ex, false, false);
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

        /// <summary>
        /// Maps a failed model to a GUI path. A field gives its own path. A SetCategory gives the
        /// path of its parent field, or null if that parent is not a field. A Set gives a set path.
        /// Null or any other model type gives null.
        /// </summary>
        private RfGuiPath GetPath(UIModelBase model)
        {
            if (model == null)
            {
                return null;
            }

            var field = model as FieldBase;
            if (field != null)
            {
                return ConfigGuiPathHandler.GenerateRFGuiPathsForField(field);
            }

            var setCategory = model as SetCategory;
            if (setCategory != null)
            {
                var fieldParent = setCategory.Parent as FieldBase;
                if (fieldParent == null) { return null; }
                return ConfigGuiPathHandler.GenerateRFGuiPathsForField(fieldParent);
            }

            var set = model as Set;
            if (set == null)
            {
                return null;
            }
            return ConfigGuiPathHandler.GenerateRFGuiPathForSet(set);
        }

        /// <summary>
        /// Passes the category together with its current SelectedSets to the add-copies handler.
        /// Afterwards it re-queries the embedded-set commands and the two add-set commands.
        /// </summary>
        private void PrepareAddOneEmbeddedSetCopies(SetCategory setCategory)
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareAddOneSetCopiesCommand.Execute(new object[] { setCategory, setCategory.SelectedSets });
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e1)
            {
                ExceptionHandler.Receive(e1, true, false);
            }
        }

    }
}
#pragma warning restore
