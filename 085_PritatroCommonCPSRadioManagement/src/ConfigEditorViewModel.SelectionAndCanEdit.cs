using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using KeyConstants = TALVINOR.RadioFeatures.Consts;
using RC_FIELDS = TALVINOR.RadioFeatures.Consts.RC_FIELDS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using System.Security;
using Pritatro.CommonCPS.RadioManagement.Set;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport;
using CommonUtility;
using Microsoft.Practices.Prism.Events;
using BL.Core.Interface;
using CommonServiceLocator;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
    /// <summary>
    /// Configuration Editor
    /// </summary>
    public partial class ConfigEditorViewModel : ContainerViewModelBase<Object>
    {
        
        /// <summary>
        /// Case: When user clicks new set category in the datatree
        /// </summary>
        /// <param name="selectedNode"></param>
        /// <param name="legacyActiveSetCategory"></param>
        private void UpdateActiveSetOrSetCategory_OnDataTreeNodeClick_Set_NewSetCategory(TreeViewNode selectedNode, SetCategory legacyActiveSetCategory)
        {

            // set should not be null
            Set set = selectedNode.Target as Set;

            // get new parent
            SetCategory newParentSetCategory = set.Parent as SetCategory;

            // if we are in the same top categories, proceed without prompting
            if (ReferenceEquals(newParentSetCategory, ConfigEditorUtility.GetTopLevelSetCategory(legacyActiveSetCategory)))
            {
                // Switching sets within the same top category skips the unsaved-changes prompt
                // when the category is a top set, when the clicked set is the current top set, or
                // when there is no active set or it is not dirty. The prompt only runs when all of
                // those fail, and a cancel leaves the active category and set untouched.
                if (legacyActiveSetCategory.IsTopSet || ReferenceEquals(ConfigEditorUtility.GetTopLevelSet(legacyActiveSetCategory), set)
                    || legacyActiveSetCategory.ActiveSet == null || !legacyActiveSetCategory.ActiveSet.IsDirty || !IsLeavingSetCancelled())
                {
                    _configuration.ActiveSetCategory = newParentSetCategory;

                    // active set should never be null
                    if (_configuration.ActiveSetCategory != null)
                    {
                        _configuration.ActiveSetCategory.ActiveSet = selectedNode.Target as Set;
                    }
                    this.IsShowingFields = true;
                }
            }
            else
            {
                // upate current top set category` active set before we switch to a new category
                // otherwise the InUse count will not be calculated correctly
                newParentSetCategory.ActiveSet = set;
                // The new parent's ActiveSet is assigned before the category switch so the switch
                // sees the intended set, which the InUse count depends on.
                _configuration.ActiveSetCategory = newParentSetCategory;

                // active set should never be null
                if (_configuration.ActiveSetCategory == newParentSetCategory)
                {
                    // The setter may not keep the assigned category, so the active set is only
                    // re-applied and fields only shown when ActiveSetCategory still refers to the
                    // new parent afterwards.
                    if (_configuration.ActiveSetCategory != null)
                    {
                        _configuration.ActiveSetCategory.ActiveSet = selectedNode.Target as Set;
                    }
                    this.IsShowingFields = true;
                }

            }
        }

        /// <summary>
        /// Try to Publish the specified event
        /// If user canceled unsaved field validations, abort the process
        /// </summary>
        /// <typeparam name="TEvent"></typeparam>
        /// <typeparam name="TEventGenericParam"></typeparam>
        /// <param name="set"></param>
        private void TryPublishPresentationEvent<TEvent, TEventGenericParam>(TEventGenericParam set)
            where TEvent : CompositePresentationEvent<TEventGenericParam>, new()
        {
            // Events are suppressed while a node click is being handled, so the click's own state
            // changes are not echoed back as separate presentation events.
            if (!this._isHandlingNodeClick)
            {
                EventAggregator.GetEvent<TEvent>().Publish(set);
            }

        }

        /// <summary>
        /// Runs Whenever Selection is Changed within the DataTreeView.
        /// </summary>
        private void UpdateSelectedItemsCollection(TreeViewNode[] selectedNodes)
        {
            // Checking whether any Node go deleted.
            bool isDelete = selectedNodes.Any(node => node.NodeType == "Group");

            // creating collection for Selected Sets
            var sets = (from node in selectedNodes
                        let set = node.Target as Set
                        where set != null
                        select set);
            // Every selected category node starts with a null set list, meaning the category
            // itself is selected with no particular sets. For example, selecting category A alone
            // gives {A: null}, while selecting A and one of its sets s gives {A: [s]}.
            Dictionary<SetCategory, List<Set>> selItemsDictionary =
                  (from node in selectedNodes
                   let sc = node.Target as SetCategory
                   where sc != null
                   select sc).ToDictionary(sc => sc, val => (List<Set>)null);  // defalut set selection to nothing


            // A set is grouped under its parent category even when that category node was not
            // selected itself. A parent that is not a SetCategory makes the cast throw, so only
            // SetCategory parents or null parents reach the loop body.
            foreach (var set in sets.Where(s => (SetCategory)s.Parent != null))
            {
                SetCategory setCategory = set.Parent as SetCategory;
                if (setCategory  != null)
                {
                    if (selItemsDictionary.ContainsKey(setCategory))
                    {
                        if (selItemsDictionary[setCategory] == null)
                        {
                            selItemsDictionary[setCategory] = new List<Set> { set };

                        }
                        else if (!selItemsDictionary[setCategory].Contains(set))
                        {
                            selItemsDictionary[setCategory].Add(set);
                        }
                    }
                    else
                    {
                        selItemsDictionary.Add(setCategory, new List<Set> { set });
                    }

                }
            }          

            SelectedItems = selItemsDictionary;

            //If delete actions is needed.
            if (isDelete == true)
            {
                // Any node of type "Group" in the selection forces the Group type and overrides
                // detection from the collected sets.
                SelectedItemsType = SelectedType.Group;
            }
            else
            {
                // finding out selected item type
                SelectedItemsType = CopyPasteUtility.DetectSelectedItemsType(SelectedItems);
            }

            //Getting all the slected Node type
            SelectedNodeTypes = (from node in selectedNodes
                                 select node.NodeType).Distinct().ToList();

            // update command availability
            CopySetsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns a collection of set categories available for copy and paste
        /// </summary>
        /// <returns></returns>
        private Dictionary<SetCategory, List<Set>> PrepareSetCategoriesForCopyPasteConfiguration()
        {
            // Only visible top categories that are neither root nor shareable are offered for copy
            // and paste, each starting with no set selection.
            return (from sc in _configuration.TopSetCategories
                    where sc.Visible && !sc.IsRoot && !sc.IsShareable
                    select sc).ToDictionary(sc => sc, val => (List<Set>)null);  // defalut set selection to nothing
        }

        /// <summary>
        /// Reset Single field by ConfigEditor's WaitCursor.
        /// </summary>
        private void ResetFieldValue(object obj)
        {
            try
            {
                ServiceProxy.CommandHandler.InvalidResetOneFieldCommand.Execute(new object[] { obj});
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Reset Fields by Reset View's WaitCursor
        /// </summary>
        /// <param name="selectedItems"></param>
        private void ResetFieldsInCurTopSet(ObservableCollection<InvalidResultItem> selectedItems)
        {
            try
            {
                if (_configuration != null && _configuration.Invalids != null)
                {
                    // The reset runs against the whole invalids source collection together with
                    // the user's selected items, and nothing happens when the configuration or its
                    // invalids are null.
                    IEnumerable invalids = _configuration.Invalids.SourceCollection;

                    // The wait cursor covers only the command execution. Command availability is
                    // refreshed after it is disposed.
                    using (new WaitCursor())
                    {
                        ServiceProxy.CommandHandler.InvalidResetFieldsInCurTopSetCommand.Execute(new object[] { invalids, selectedItems });
                    }

                    ResetFieldsInCurTopSetCommand.RaiseCanExecuteChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Reset All Fields by Reset View's WaitCursor
        /// </summary>
        /// <param name="invalidItems"></param>
        private void ResetAllFieldsInConfiguration(ObservableCollection<InvalidResultItem> invalidItems)
        {

            try
            {
                using (new WaitCursor())
                {
                    // user can access 'normal' wait cursor
                    ServiceProxy.CommandHandler.InvalidResetAllFieldsCommand.Execute(new object[] { invalidItems });
                }
                ResetAllFieldsInConfigCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }

        }

        /// <summary>
        /// Refresh Invalids in config model
        /// </summary>
        /// <param name="config"></param>
        private void RefreshInvailds(Configuration config)
        {
            try
            {
                // publish refresh event
                ServiceProxy.CommandHandler.RefreshInvaildsCommand.Execute(new object[] { config });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        private bool CanNavigateToFieldEditor(FieldBase field)
        {
            return true;
        }

        private void NavigateToFieldEditor(FieldBase field)
        {
            if (field != null)
            {
                RfGuiPath path = RfGuiPathHandler.GetGuiPath(field.Node);
                if (path != null)
                {
                    // publish event to navigate to editor
                    ServiceProxy.CommandHandler.NavigateToFieldByTopSetCommand.Execute(new object[] { path });
                }
            }
        }

        private void PrepareMoveEmbeddedSet(SetCategory setCategory)
        {
            try
            {
                // Only the first selected set is prepared for the move. An empty SelectedSets
                // throws, and the handler logs that exception.
                ServiceProxy.CommandHandler.PrepareMoveEmbeddedSetCommand.Execute(new object[] { setCategory.SelectedSets[0] });
                // Down and up availability both depend on the prepared set, so both are refreshed
                // after preparation.
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// These I/O commands are refreshed together because their availability follows the
        /// configuration state this view changes.
        /// </summary>
        private void RefreshCpsIoMenuButton()
        {
            CommandProxy.OpenArchiveCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareOpenArchiveCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareSaveAsArchiveCommand.RaiseCanExecuteChanged();
            CommandProxy.SaveArchiveCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareCloseArchiveCommand.RaiseCanExecuteChanged();
            CommandProxy.WriteDeviceCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareCloneDeviceCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareCloneExpressCommand.RaiseCanExecuteChanged();
            CommandProxy.ShowCpsPreSharedKeysCommand.RaiseCanExecuteChanged();
            CommandProxy.ShowProtectArchiveCommand.RaiseCanExecuteChanged();
        }

        private bool CanCloseArchive()
        {
            return ServiceProxy.CommandHandler.PrepareCloseArchiveCommand.CanExecute();
        }

        private bool CanPrepareSaveAsArchive()
        {
            return _configuration != null;
        }

        /// <summary>
        /// can DropTreeNode go.
        /// </summary>
        /// <returns></returns>
        private bool CanDropTreeNode(object[] paras)
        {
            try
            {
                // Dropping is allowed only while the Configuration Editor is the active main
                // module. Handler exceptions are logged with the second argument false and treated
                // as not allowed; most availability checks below follow the same pattern.
                return RuntimeInfo.ActiveMainModule == "ConfigurationEditor" &&
                        ServiceProxy.CommandHandler.DropTreeNodeCommand.CanExecute(paras);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Exports the configuration.
        /// </summary>
        private bool CanExportConfiguration()
        {
            try
            {
                // The export check passes the current configuration as a single-item list.
                return (RuntimeInfo.ActiveMainModule == "ConfigurationEditor" &&
                        ServiceProxy.CommandHandler.ExportConfigurationCommand.CanExecute(new List<Configuration> { Configuration }));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can add the embedded set.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        /// <returns></returns>
        private bool CanAddEmbeddedSet(SetCategory setCategory)
        {
            try
            {
                // Embedded sets can only be added to a category that belongs to the same BL
                // document as the open configuration.
                return IsConfigEditorActive() &&
                       setCategory != null && _configuration != null && setCategory.BLDocument == _configuration.BLDocument &&
                       ServiceProxy.CommandHandler.PreAddOneSet.CanExecute(new object[] { setCategory });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can add the set.
        /// </summary>
        /// <returns></returns>
        private bool CanAddSet()
        {
            try
            {
                // A null configuration throws here, and the catch turns that into false.
                return IsConfigEditorActive()
                    && ServiceProxy.CommandHandler.PreAddOneSet.CanExecute(new object[] { _configuration.ActiveSetCategory });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can add top set from datatree
        /// </summary>
        private bool CanAddTopSet()
        {
            try
            {
                // Adding a top set needs a set selected in the tree, an active category that is a
                // top set, and a passing general add check.
                return IsConfigEditorActive()
                    && SelectedItemsType == SelectedType.Set && _configuration.ActiveSetCategory.IsTopSet && this.CanAddSet();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can close top set from datatree
        /// </summary>
        private bool CanCloseTopSet()
        {
            try
            {
                // The view-access check throws when access to the shareable set resources is
                // denied, and that exception is caught as "cannot close".
                List<string> setIds = Configuration.ActiveSetCategory.Sets.Select(s => s.ID.ToString()).ToList();
                ServiceProxy.LocalService.CheckAccessForShareableSetResources(setIds, "view");
            }
            catch (Exception)
            {
                return false;
            }
            if (Configuration.ActiveSetCategory.ActiveSet == null)
            {
                return false;
            }

            // Closing is allowed only while fields are shown for a single normal-type active set
            // selected as a Set.
            if (_isShowingFields && SelectedItemsType == SelectedType.Set && ConfigEditorUtility.IsNormalSetType(Configuration.ActiveSetCategory.ActiveSet))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Can delete an embedded set
        /// </summary>
        private bool CanDeleteEmbeddedSets(SetCategory setCategory)
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;

                // Deleting embedded sets also needs the category's context-menu delete action to
                // be enabled and the category to be in the same BL document.
                return RuntimeInfo.ActiveMainModule == "ConfigurationEditor" &&
                       setCategory != null && _configuration != null && setCategory.IsContextMenuDeleteActionEnabled &&
                       setCategory.BLDocument == _configuration.BLDocument &&
                       ServiceProxy.CommandHandler.RemoveSetCommand.CanExecute(new object[] { setCategory, setCategory.SelectedSets });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can delete embedded set drag & delete or copy & delete in list box
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        private bool CanDeleteEmbeddedSetsForListBox(object[] paras)
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;

                // paras is read as the category at index 0 and the sets at index 1. A shorter
                // array throws, and the catch turns that into false.
                return RuntimeInfo.ActiveMainModule == "ConfigurationEditor" &&
                       paras != null && ServiceProxy.CommandHandler.RemoveSetCommand.CanExecute(new object[] { paras[0], paras[1] });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can Delete Sets.
        /// </summary>
        /// <returns></returns>
        private bool CanDeleteSets()
        {
            try
            {
                return IsConfigEditorActive() &&
                       ServiceProxy.CommandHandler.RemoveSetCommand.CanExecute(new object[] { _configuration.ActiveSetCategory, _selectedSets });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Can the delete all sets.
        /// </summary>
        /// <returns></returns>
        private bool CanDeleteAllSets()
        {
            try
            {
                if (!this.IsConfigEditorActive())
                    return false;

                var setCategory = _configuration.ActiveSetCategory;
                if (setCategory == null) return false;
                // A category that is both a top set and the root cannot have all of its sets
                // removed.
                if (setCategory.IsTopSet
                    && setCategory.IsRoot)
                    return false;
                return ServiceProxy.CommandHandler.ForceRemoveSetCommand.CanExecute(new object[] { setCategory, setCategory.Sets });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Indicates if selected Set on Data tree can be deleted
        /// </summary>
        /// <returns>true if selected set(s) can be deleted</returns>
        private bool CanDeleteSetFromTree()
        {
            try
            {
                // activculy showing fields in top set category, 'normal' wait cursor
                return IsConfigEditorActive() &&
                       _configuration.ActiveSetCategory.IsTopSet &&
                       SelectedNodeTypes.Count() == 1 &&
                       ServiceProxy.CommandHandler.RemoveSetCommand.CanExecute(new object[] { SelectedItems.Keys.FirstOrDefault(), SelectedItems.Values.FirstOrDefault() });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can discard changes].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can discard changes]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDiscardChanges()
        {
            try
            {
                // activculy showing fields in top set category, 'normal' wait cursor
                return IsConfigEditorActive() && _configuration.ActiveSetCategory != null &&
                    !_configuration.ActiveSetCategory.IsRoot && ServiceProxy.CommandHandler.DiscardSetCommand.CanExecute(new object[] { _configuration.ActiveSetCategory });
            }
            catch (Exception ex)
            {
                // Unlike the other checks, this failure is reported using the default form of
                // Receive.
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can edit embedded set] the specified set category.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can edit embedded set] the specified set category; otherwise, <c>false</c>.
        /// </returns>
        private bool CanEditEmbeddedSet(SetCategory setCategory)
        {
            // Editing enhanced privacy keys is blocked while the parent set's privacy service type
            // is basic or none.
            if (setCategory?.Name == "EnhancedPrivacyKeys"
                && IsPrivacyTypeBasicOrNone(setCategory))
            {
                return false;
            }

            // Editing requires exactly one selected set.
            return IsConfigEditorActive() &&
                   _configuration != null && setCategory != null && setCategory.BLDocument == _configuration.BLDocument &&
                    setCategory.SelectedSets.Count == 1;
        }
        private static bool IsPrivacyTypeBasicOrNone(SetCategory setCategory)
        {
            // Every child of the parent set is cast to FieldBase, so a child of another type
            // throws instead of being skipped. A missing parent set or field yields null, which
            // matches neither value and so permits editing.
            var prvcySvcType = (setCategory?.ParentSet?.Children?.Cast<FieldBase>()
                ?.FirstOrDefault(c => c.Name == RC_FIELDS.RC_PRVCYSVCTP_KEY_NAME));

            return prvcySvcType?.ValueForCompare == KeyConstants.RC_PRVCYSVCTP_Lov.BASICPRVCY.Key
                || prvcySvcType?.ValueForCompare == KeyConstants.RC_PRVCYSVCTP_Lov.NONE.Key;
        }

        /// <summary>
        /// Can edit set
        /// </summary>
        private bool CanEditSet()
        {
            try
            {
                return IsConfigEditorActive() &&
                       _configuration != null && _configuration.ActiveSetCategory != null && _selectedSets.Count == 1;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can fill down] the specified fields.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can fill down] the specified fields; otherwise, <c>false</c>.
        /// </returns>
        private bool CanFillDown(IList<FieldBase> fields)
        {
            try
            {
                return ServiceProxy.CommandHandler.FillDownCommand.CanExecute(new object[] { fields });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can move embedded set up] the specified set category.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can move embedded set up] the specified set category; otherwise, <c>false</c>.
        /// </returns>
        private bool CanMoveEmbeddedSetUp(SetCategory setCategory)
        {
            try
            {
                // Moving works on exactly one selected set, and the move handler decides whether
                // it can go up.
                return IsConfigEditorActive() && setCategory != null && setCategory.SelectedSets.Count == 1 &&
                       ServiceProxy.CommandHandler.MoveSetUp.CanExecute(new object[] { new MoveSetContext { Set = setCategory.SelectedSets[0] } });

            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can move set up].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can move set up]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanMoveSetUp()
        {
            try
            {
                return IsConfigEditorActive() && _configuration != null &&
                       _selectedSets.Count == 1 &&
                       ServiceProxy.CommandHandler.MoveSetUp.CanExecute(new object[] { new MoveSetContext { Set = _selectedSets[0] } });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance can grid to file embedded the specified arg.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can grid to file embedded the specified arg; otherwise, <c>false</c>.
        /// </returns>
        private bool CanGridToFileEmbedded(SetExportArgs args)
        {
            // Save and save-as availability is refreshed whenever this check runs, even when the
            // export is not possible.
            CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareSaveAsSetCommand.RaiseCanExecuteChanged();

            try
            {
                // Exporting requires a category that has at least one set.
                if (args != null && args.SetCategory != null && args.SetCategory.Sets != null && args.SetCategory.Sets.Any())
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance can file to grid embedded the specified paramters.
        /// </summary>
        /// <param name="paramters">The paramters.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can file to grid embedded the specified paramters; otherwise, <c>false</c>.
        /// </returns>
        private bool CanFileToGridEmbedded(SetImportArgs paramters)
        {
            return true;
        }

    }
}
