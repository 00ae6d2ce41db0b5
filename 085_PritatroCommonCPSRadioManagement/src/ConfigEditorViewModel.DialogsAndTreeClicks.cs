/*
 * Handles the config editor's commands and its data-tree navigation. Most handlers take the
 * current selection (SelectedSets) or _configuration.ActiveSetCategory and pack it into an object
 * array. They pass that array to a command on ServiceProxy.CommandHandler, and any exception goes
 * to ExceptionHandler.Receive. The contact-set export and import add each failure to the
 * configuration's warning collection and tell the output pane the new warning count. The tree
 * handlers first check "view" access for shareable sets. They then either return to a set
 * category's list through OnGoBackToTopsetRequested or switch the active set, and they record the
 * clicked target in _targetNode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Failing = Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        #region Commands

        /// <summary>
        /// Uses the parent category of the first selected set as the context and passes it along
        /// with the whole SelectedSets collection. If nothing is selected, or the parent is not a
        /// SetCategory, the command is skipped but the enablement refresh below still runs.
        /// </summary>
        private void PrepareCopyShareableTopSet()
        {
            try
            {
                SetCategory setCategory = null;
                if(SelectedSets != null && SelectedSets.Any())
                {
                    // In PCR, only single selection is supported
                    setCategory = SelectedSets[0].Parent as SetCategory;
                }

                if(setCategory != null)
                {
                    // Single selection or Shareable set multiple instance only
                    ServiceProxy.CommandHandler.PrepareCopyAndAssignSetCommand.Execute(new object[]
                        {
                            setCategory,
                            SelectedSets
                        });
                }

                // Raised whether or not the copy ran, so every bound button re-queries CanExecute
                // against the category's possibly changed contents.
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
                CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                PrepareCopyShareableTopSetCommand.RaiseCanExecuteChanged();
            }
            catch(Exception e)
            {
                // Exceptions from the copy command and from the CanExecute refreshes both end here
                // instead of reaching the command binding.
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Prepare a copy of the one set for the context set category
        /// </summary>
        private void PrepareAddOneSetCopies()
        {
            // Same context resolution as PrepareCopyShareableTopSet, but it calls
            // PrepareAddOneSetCopiesCommand with the category and the full selection.
            try
            {
                SetCategory setCategory = null;
                if (SelectedSets != null && SelectedSets.Any())
                {
                    // In PCR, only single selection is supported
                    setCategory = SelectedSets[0].Parent as SetCategory;
                }

                if(setCategory != null)
                {
                    // Single selection or Shareable set multiple instance only
                    ServiceProxy.CommandHandler.PrepareAddOneSetCopiesCommand.Execute(new object[]
                        {
                            setCategory,
                            SelectedSets
                        });
                }

                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
                CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                // This refreshes PrepareAddSetCopiesCommand where the copy handler refreshes
                // PrepareCopyShareableTopSetCommand; the other seven refreshes are the same.
                PrepareAddSetCopiesCommand.RaiseCanExecuteChanged();
            }
            catch(Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Runs only when the config editor is active and its active set category is named
        /// "PCRContacts". The export result is read as a PasteCommandResult whose Failed entries
        /// become warnings. Unlike the copy handlers, it has no exception handler of its own.
        /// </summary>
        private void PrepareExportPCRContactSet()
        {
            SetCategory setCategory = null;
            // The collection view's source is cast back to its concrete collection so that
            // warnings can be appended to it directly.
            ObservableCollection<WarningResultItem> warnings = (ObservableCollection<WarningResultItem>)Configuration.Warnings.SourceCollection;

            if(IsConfigEditorActive())
            {
                SetCategory context = _configuration.ActiveSetCategory;
                if(context != null && context.Name.Equals("PCRContacts"))
                {
                    setCategory = context;
                }
            }

            if(setCategory != null && setCategory.Name.Equals("PCRContacts"))
            {
                PasteCommandResult results = (PasteCommandResult)ServiceProxy.CommandHandler.ExportContactSetToFileCommandBase.Execute(new object[] { setCategory });

                // Each failure becomes one warning, located by GetPath on the failed model and
                // worded by the failure's string form; for example, two failed entries add two
                // warnings.
                if (results != null && results.Failed.Any())
                {
                    warnings.AddRange(
                        results.Failed.Select(
                            delegate(Failing.IFailType fail)
                            {
                                return new WarningResultItem(GetPath(fail.Model), MessageType.Warning, null, fail.ToString());
                            }
                        )
                    );
                }

                // Counts the whole collection, not only this run's failures. With 3 earlier
                // warnings and 2 new ones, the pane is told 5, and it is still notified when the
                // export adds none.
                if(warnings.Any())
                {
                    var eventPayload = new KeyValuePair<DockPanelNames, int>(DockPanelNames.OutputPaneWarning, warnings.Count);
                    EventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(eventPayload);
                }
            }
        }

        /// <summary>
        /// Mirrors the export handler with ImportFileToContactSetCommandBase, then asks the set
        /// presenter to reset its layout.
        /// </summary>
        private void PrepareImportPCRContactSet()
        {
            SetCategory setCategory = null;
            ObservableCollection<WarningResultItem> warnings = (ObservableCollection<WarningResultItem>)Configuration.Warnings.SourceCollection;

            if(IsConfigEditorActive())
            {
                SetCategory context = _configuration.ActiveSetCategory;
                if(context != null && context.Name.Equals("PCRContacts"))
                {
                    setCategory = context;
                }
            }

            if(setCategory != null && setCategory.Name.Equals("PCRContacts"))
            {
                // The category is the only argument, so the handler chooses the source file and
                // writes entries into this category.
                PasteCommandResult results = (PasteCommandResult)ServiceProxy.CommandHandler.ImportFileToContactSetCommandBase.Execute(new object[] { setCategory });

                if (results != null && results.Failed.Any())
                {
                    warnings.AddRange(
                        results.Failed.Select(
                            delegate(Failing.IFailType fail)
                            {
                                return new WarningResultItem(GetPath(fail.Model), MessageType.Warning, null, fail.ToString());
                            }
                        )
                    );
                }

                if(warnings.Any())
                {
                    var eventPayload = new KeyValuePair<DockPanelNames, int>(DockPanelNames.OutputPaneWarning, warnings.Count);
                    // Receives the same total count as the export path, including warnings that
                    // were already listed.
                    EventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(eventPayload);
                }

                //Reset the focus back on the PCR Contacts
                EventAggregator.GetEvent<ResetSetPresenterLayoutRequestedEvent>().Publish(null);
            }
        }

        /// <summary>
        /// Enabled only when the editor is active, the active category is "PCRContacts", and the
        /// export command accepts the same one-element argument array that
        /// PrepareExportPCRContactSet passes.
        /// </summary>
        private bool CanPrepareExportPCRContactSet()
        {
            SetCategory setCategory = null;
            if(IsConfigEditorActive())
            {
                SetCategory context = _configuration.ActiveSetCategory;
                if(context != null && context.Name.Equals("PCRContacts"))
                {
                    setCategory = context;
                }
            }

            return  (setCategory != null
                    && setCategory.Name.Equals("PCRContacts")
                    && ServiceProxy.CommandHandler.ExportContactSetToFileCommandBase.CanExecute(new object[] { setCategory }));
        }

        /// <summary>
        /// Same gate as the export check, but asks the import command instead.
        /// </summary>
        private bool CanPrepareImportPCRContactSet()
        {
            SetCategory setCategory = null;
            if(IsConfigEditorActive())
            {
                SetCategory context = _configuration.ActiveSetCategory;
                if(context != null && context.Name.Equals("PCRContacts"))
                {
                    setCategory = context;
                }
            }

            return (setCategory != null
                    && setCategory.Name.Equals("PCRContacts")
                    && ServiceProxy.CommandHandler.ImportFileToContactSetCommandBase.CanExecute(new object[] { setCategory }));
        }

        /// <summary>
        /// Records where the user was before DoPrepareSaveAsSetInConfiguration runs. If the active
        /// category was an embedded one below a top set, it returns to the matching embedded
        /// category under the top category's active set afterwards.
        /// </summary>
        private void PrepareSaveAsSetInConfiguration()
        {
            // Captured up front because IsShowingFields is cleared during the restore below before
            // it is possibly set again.
            bool editorShowingFields = IsShowingFields;

            var currentSetCategory = this._configuration.ActiveSetCategory;
            var topSetCategory = GetTopSetCategory(currentSetCategory);
            var isCurrentSetCategoryEmbeddedSet = !currentSetCategory.IsTopSet;
            List<KeyValuePair<string, int?>> embeddedSetLocation = null;
            if (isCurrentSetCategoryEmbeddedSet)
            {
                // The location is a list of name and optional index pairs that lead from the top
                // set down to this embedded category. It is recorded as a path because the
                // category object itself is looked up again after the save-as.
                embeddedSetLocation = ConfigEditorUtility.GetEmbeddedSetLocation(currentSetCategory);
            }

            // The restore happens only when this returns true; the outer state is otherwise left
            // however the save-as step set it.
            var currentlyActiveSetIsNotNull = DoPrepareSaveAsSetInConfiguration();

            // Restore active set category if the one we've been in was an embedded set category
            if (currentlyActiveSetIsNotNull && isCurrentSetCategoryEmbeddedSet)
            {
                // Resolves the recorded path under the top category's current active set; if no
                // category is found there, nothing is restored.
                var restoredEmbeddedSetCategory = ConfigEditorUtility.GetEmbeddedSetCategory(topSetCategory.ActiveSet, embeddedSetLocation);
                if (restoredEmbeddedSetCategory != null)
                {
                    var editorShowingFieldsToRestore = editorShowingFields;
                    this._configuration.ActiveSetCategory = restoredEmbeddedSetCategory;
                    // Fields are switched off first and are shown again only if they were showing
                    // before and the restored category has an active set to display.
                    this.IsShowingFields = false;
                    if (editorShowingFieldsToRestore && restoredEmbeddedSetCategory.ActiveSet != null)
                    {
                        this.IsShowingFields = true;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the select set.
        /// </summary>
        private void PrepareSelectSet(ListField listField)
        {
            try
            {
                // The list field is the only argument; the handler decides which sets the field
                // may reference.
                ServiceProxy.CommandHandler.PreRefFieldSelectSetCommand.Execute(new object[]{listField});
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Handle PrepareShowRelatedConfigurations command from the config editor view
        /// </summary>
        private void PrepareShowRelatedConfigurations()
        {
            // Inside the editor, it sends the top set of the active category as a one-item
            // collection and does nothing if there is no active category or no top set. Outside
            // the editor it sends the whole tree selection.
            try
            {
                if (IsInEditor)
                {
                    if (Configuration.ActiveSetCategory != null)
                    {
                        var set = GetTopSet(Configuration.ActiveSetCategory);
                        if (set != null)
                        {
                            ServiceProxy.CommandHandler.PrepareShowRelatedConfigurationsCommand.Execute(
                                new object[] { new ObservableCollectionFast<Set>() { set } }
                                );
                        }
                    }
                }
                else
                {
                    ServiceProxy.CommandHandler.PrepareShowRelatedConfigurationsCommand.Execute(new object[] { SelectedSets });
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Handle PrepareShowRelatedSets command from the config editor view
        /// </summary>
        private void PrepareShowRelatedSets()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.Execute(new object[] { SelectedSets });
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Handle PrepareShowRelatedConfigurations command
        /// </summary>
        private void PrepareShowEmbeddedSetsRelatedConfigurations(SetCategory setCategory)
        {
            // Prefers the top set above the given embedded category. When GetTopSet returns null,
            // it falls back to the sets selected inside that category.
            try
            {
                var set = GetTopSet(setCategory);
                if (set != null)
                {
                    ServiceProxy.CommandHandler.PrepareShowRelatedConfigurationsCommand.Execute(
                        new object[] { new ObservableCollectionFast<Set> { set } }
                        );
                }
                else
                {
                    ServiceProxy.CommandHandler.PrepareShowRelatedConfigurationsCommand.Execute(new object[] { setCategory.SelectedSets });
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Handle PrepareShowEmbeddedSetsRelatedSets command
        /// </summary>
        private void PrepareShowEmbeddedSetsRelatedSets(SetCategory setCategory)
        {
            try
            {
                // Always uses the category's own selection; there is no top-set lookup here,
                // unlike the related-configurations variant.
                ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.Execute(new object[] { setCategory.SelectedSets });
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Same editor and tree split as PrepareShowRelatedConfigurations, but for related sets.
        /// The single top set is wrapped in a plain ObservableCollection here rather than
        /// ObservableCollectionFast.
        /// </summary>
        private void PrepareShowRelatedSetsFromTree()
        {
            try
            {
                if (IsInEditor)
                {
                    if (Configuration.ActiveSetCategory != null)
                    {
                        var set = GetTopSet(Configuration.ActiveSetCategory);
                        if (set != null)
                        {
                            ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.Execute(
                                new object[] { new ObservableCollection<Set>() { set } }
                            );
                        }
                    }
                }
                else
                {
                    ServiceProxy.CommandHandler.PrepareShowRelatedSetsCommand.Execute(new object[] { SelectedSets });
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Invokes the spell check command.
        /// </summary>
        private void PrepareSpellCheck()
        {
            try
            {
                // The whole configuration is passed, so the handler decides what text to check.
                ServiceProxy.CommandHandler.PrepareSpellCheckInConfigurationViewCommmand.Execute(new object[] { _configuration });
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        private void SaveConfiguration()
        {
            DoSaveConfiguration(false);
        }

        /// <summary>
        /// Shows the fields.
        /// </summary>
        private void ShowFields()
        {
            // Only sets the flag; the view bound to IsShowingFields switches from the set list to
            // the field editor.
            IsShowingFields = true;
        }

        private void ShowFieldHelp(object obj)
        {
            // The published help key is the parameter's string form, so the parameter must not be
            // null.
            EventAggregator.GetEvent<ShowHelpInConfigViewRequestedEvent>().Publish(obj.ToString());
        }

        /// <summary>
        /// Returns the editor to a set category's level. A category at its single-instance limit
        /// has nothing to choose, so its first set opens straight into the field view.
        /// </summary>
        private void OnGoBackToTopsetRequested(SetCategory setCategory)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }

            if (setCategory == null)
            {
                return;
            }

            if(!ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(setCategory))
            {
                // Short-circuit order means the user is asked about leaving only when there is an
                // active set and it is dirty. Navigation goes ahead unless that prompt is
                // cancelled.
                if (_configuration.ActiveSetCategory.ActiveSet == null
                    || !_configuration.ActiveSetCategory.ActiveSet.IsDirty
                    || !IsLeavingSetCancelled()
                )
                {
                    _configuration.ActiveSetCategory = setCategory;
                    // Clearing the active set after switching categories shows the category's set
                    // list instead of a set's fields.
                    _configuration.ActiveSetCategory.ActiveSet = null;
                    IsShowingFields = false;

                    this.TryPublishPresentationEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent, SetCategory>(_configuration.ActiveSetCategory);
                }
            }
            else
            {
                // This branch skips the dirty-set prompt and sets the active set to the category's
                // first set.
                _configuration.ActiveSetCategory = setCategory;
                _configuration.ActiveSetCategory.ActiveSet = setCategory.Sets[0];
                IsShowingFields = true;
            }
        }

        /// <summary>
        /// Because flag is an out reference to the caller's storage, a field passed here reads true
        /// while toExecute runs. The finally block resets it to false even when the action throws.
        /// </summary>
        private static void ExecuteWithFlagRaised(out bool flag, Action toExecute)
        {
            try
            {
                flag = true;
                toExecute();
            }
            finally
            {
                flag = false;
            }
        }

        /// <summary>
        /// Reacts only to set-category nodes; group nodes and every other node type leave the
        /// change alone. Setting args.IsCancelled keeps the tree on its current node.
        /// </summary>
        private void UpdateActiveSetCategory_OnActiveNodeChanging(ActiveTreeNodeChangingEventArgs args)
        {
            var newNode = args.NewTreeViewNode;
            switch (newNode.NodeType)
            {
                case TreeViewNode.GroupType:
                    return;
                case TreeViewNode.SetCategoryType:
                    break;
                default:
                    return; 
            }

            var setCategory = (SetCategory)newNode.Target;
            // Checks "view" access for every set in the category by ID string. Nothing here
            // catches a failure, so any exception leaves this handler before the active category
            // is touched.
            if (ArePermissionsApplicable(setCategory))
            {
                var ids = setCategory.Sets.Select(set => set.ID.ToString()).ToList();
                LocalServiceProxy.GetInstance().LocalService.CheckAccessForShareableSetResources(ids, "view");
            }

            // Compares against the top-level owner of the current category, so choosing the top
            // category while inside one of its embedded categories changes nothing.
            if (GetTopSetCategory(_configuration.ActiveSetCategory) == (SetCategory)newNode.Target)
            {
                // No change.  Don't update the ActiveSetCategory
                return;
            }

            // The assignment may not take effect, so the property is read back below rather than
            // assumed to hold the new category.
            _configuration.ActiveSetCategory = setCategory;
            if (_configuration.ActiveSetCategory != newNode.Target)
            {
                // Yee, olde trickery
                // Cancel navigating to the new SetCategory IF changing the 
                // Active Set Category and the new SetCategory are different.
                // This happens if the current set has a field which is required to be populated
                // to navigate away.
                args.IsCancelled = true;
            }
        }

        /// <summary>
        /// Expects a two-element list: the tree's currently active node at index 0 and the clicked
        /// node at index 1. A clicked category is handled by the SetCategory helper and a clicked
        /// set by the Set helper.
        /// </summary>
        private void UpdateActiveSetOrSetCategory_OnDataTreeNodeClick(List<TreeViewNode> treeViewNode)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }

            TreeViewNode activeTreeViewNode = treeViewNode[0];
            TreeViewNode selectedNode = treeViewNode[1];

            var targetSetCategory = selectedNode.Target as SetCategory;
            if (targetSetCategory != null)
            {
                // Only shareable categories with more than one child are access-checked here. A
                // failed check ends the click silently, without navigating.
                if(targetSetCategory.IsShareable && targetSetCategory.ChildrenCount > 1)
                {
                    try
                    {
                        var ids = targetSetCategory.Sets.Select(set => set.ID.ToString()).ToList();
                        ServiceProxy.LocalService.CheckAccessForShareableSetResources(ids, "view");
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }

                UpdateActiveSetOrSetCategory_OnDataTreeNodeClick_SetCategory(activeTreeViewNode, selectedNode);
                return;
            }

            var targetSet = selectedNode.Target as Set;
            if (targetSet != null)
            {
                var setCategory = targetSet.Parent as SetCategory;
                // For a set, only a shareable parent triggers the single-resource check. Unlike
                // the category path, a failure here is not caught.
                if (setCategory.IsShareable)
                {
                    ServiceProxy.LocalService.CheckAccessForShareableSetResource(targetSet.ID.ToString(),
                         "view");
                }

                UpdateActiveSetOrSetCategory_OnDataTreeNodeClick_Set(selectedNode);
            }
        }

        /// <summary>
        /// Records the clicked category as _targetNode. A navigation happens only when the clicked
        /// node is the active one, or when the active node is a set inside the clicked category.
        /// </summary>
        private void UpdateActiveSetOrSetCategory_OnDataTreeNodeClick_SetCategory(
            TreeViewNode activeTreeViewNode, 
            TreeViewNode selectedNode)
        {
            _targetNode = selectedNode.Target as SetCategory;

            if (activeTreeViewNode != null)
            {
                var setCategory = activeTreeViewNode.Target as SetCategory;
                // Clicking the already active category node, unless it is the node named Root,
                // re-checks access for shareable categories and returns to that category's set
                // list.
                if (setCategory != null && selectedNode == activeTreeViewNode 
                    && activeTreeViewNode.Name != Root )
                {
                    if (ArePermissionsApplicable(setCategory))
                    {
                        var ids = setCategory.Sets.Select(set => set.ID.ToString()).ToList();
                        ServiceProxy.LocalService.CheckAccessForShareableSetResources(ids,
                             "view");
                    }
                        
                    OnGoBackToTopsetRequested(setCategory);
                    return;
                }

                #region Copied from last version of CPS v3

                // Same Parent Node has been double clicked
                var setNode = activeTreeViewNode.Target as Set;
                // When the active node is a set and the clicked category is that set's parent, the
                // editor returns from the set's fields to the category level.
                if (setNode != null)
                {
                    var setCategoryFromSet = setNode.Parent as SetCategory;
                    var setCategoryFromTreeView = selectedNode.Target as SetCategory;

                    if (setCategoryFromTreeView == setCategoryFromSet)
                    {
                        OnGoBackToTopsetRequested(setCategoryFromTreeView);
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Records the clicked set first, then lets the grid editor veto leaving the current
        /// category before anything else changes.
        /// </summary>
        private void UpdateActiveSetOrSetCategory_OnDataTreeNodeClick_Set(TreeViewNode selectedNode)
        {
            _targetNode = selectedNode.Target as Set;
            if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory))
            {
                return;
            }

            var currentActiveSetCategory = _configuration.ActiveSetCategory;
            // Clicking the set that is already active only makes sure its fields are showing.
            if (_configuration.ActiveSetCategory.ActiveSet == (Set)selectedNode.Target)
            {
                if (!IsShowingFields)
                {
                    IsShowingFields = true;
                }
                return;
            }
            else if (((Set)selectedNode.Target).Parent as SetCategory == currentActiveSetCategory)
            {
                _configuration.ActiveSetCategory.ActiveSet = (Set)selectedNode.Target;
                IsShowingFields = true;
            }
            else
            {
                // A set in another category goes to the NewSetCategory helper, which also receives
                // the category that was active before the click.
                UpdateActiveSetOrSetCategory_OnDataTreeNodeClick_Set_NewSetCategory(selectedNode, currentActiveSetCategory);
            }
        }

        #endregion
    }
}
