/*
 * These private methods carry out the set operations of the configuration editor view model:
 * adding, deleting, editing, moving, filtering, filling down, importing and exporting sets and
 * embedded sets. Most of them hand the work to a command on ServiceProxy.CommandHandler. They then
 * update shared state, namely _configuration.ActiveSetCategory and its ActiveSet, _selectedSets
 * and IsShowingFields, publish tree-view or refresh events through EventAggregator, and raise
 * CanExecuteChanged on the affected commands so the UI re-evaluates them. Many of them first run a
 * ServiceProxy.LocalService access check or a leave-editor prompt, and most wrap their work so
 * that exceptions go to ExceptionHandler.Receive instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        #region Private Methods
        /// <summary>
        /// Adds a set to the active set category.
        /// </summary>
        private void AddSetBase(bool isShowingFields)
        {
            // Any exception, including one from the access checks or the command, is passed to
            // ExceptionHandler.Receive, and the finally block still clears _noNeedToShowFields, so
            // that flag only ever affects one call.
            try
            {
                // Shareable categories need the RM client user permission, and other categories
                // need "modify" access on this configuration's ID; if the check throws,
                // PreAddOneSet is never run.
                if (_configuration.ActiveSetCategory.IsShareable)
                {
                    ServiceProxy.LocalService.CheckRMClientUserAccessPermission();
                }
                else
                {
                    ServiceProxy.LocalService.CheckAccessForConfigurationResource(
                        Configuration.ID.ToString(), "modify");
                }
                // The active set is captured before the add so that, afterwards, the code can tell
                // whether PreAddOneSet moved ActiveSet to a different set.
                Pritatro.CommonCPS.RadioManagement.UIModels.Set orignalActiveSet = _configuration.ActiveSetCategory.ActiveSet;

                // The command's object result is unboxed to bool, and false ends the add with no
                // further updates; a null result would throw on the unboxing and land in the
                // catch.
                if (!(bool)ServiceProxy.CommandHandler.PreAddOneSet.Execute(_configuration.ActiveSetCategory))
                {
                    return;
                }

                // Only top set categories ask the set tree view to move to the current active set,
                // with isShowingFields passed through as WithSelect.
                if (_configuration.ActiveSetCategory.IsTopSet)
                {
                    UpdateActiveNodeForSetTreeViewRequestedEventParam param = new UpdateActiveNodeForSetTreeViewRequestedEventParam {
                        ActiveSet = _configuration.ActiveSetCategory.ActiveSet,
                        WithSelect = isShowingFields
                    };
                    this.EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>().Publish(param);
                }
                // The selection is cleared before the commands re-evaluate, so commands that
                // depend on selection see an empty one.
                this._selectedSets.Clear();
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                AddTopSetCommand.RaiseCanExecuteChanged();
                CloseTopSetCommand.RaiseCanExecuteChanged();
                PrepareAddShareableSetPermissionsCommand.RaiseCanExecuteChanged();
                // When _noNeedToShowFields is set, the field editor is left as it is for this add
                // and the flag is consumed.
                if (this._noNeedToShowFields)
                {
                    this._noNeedToShowFields = false;
                }
                else
                {
                    // Example: with ActiveSet A before the add and B after it, IsShowingFields
                    // takes isShowingFields; if ActiveSet is still A, or is null, the view is not
                    // changed.
                    if (_configuration.ActiveSetCategory.ActiveSet != null && orignalActiveSet != _configuration.ActiveSetCategory.ActiveSet)
                    {
                        IsShowingFields = isShowingFields;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
            finally
            {
                this._noNeedToShowFields = false;
            }
        }

        /// <summary>
        /// Adds a top set.
        /// </summary>
        private void AddTopSet()
        {
            // A top set is added the same way AddSetAndEdit adds one.
            AddSetAndEdit();
        }

        /// <summary>
        /// Closes the top set.
        /// </summary>
        private void CloseTopSet()
        {
            // Nothing is closed while the field editor is not shown.
            if (this.IsShowingFields)
            {
                if(_configuration.ActiveSetCategory.IsShareable)
                {
                    // For shareable categories a failed permission check is reported and the close
                    // stops, leaving the fields visible.
                    try
                    {
                        ServiceProxy.LocalService.CheckRMClientUserAccessPermission();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.Receive(ex);
                        return;
                    }
                }

                // Because of short-circuiting, IsLeavingSetCancelled only prompts when the active
                // category is dirty and is a top set; if the user cancels, the fields stay open.
                if (this.IsDirty(this.Configuration.ActiveSetCategory) && this.Configuration.ActiveSetCategory.IsTopSet
                    && IsLeavingSetCancelled())
                {
                    return;
                }

                this.HideFields();
            }
        }

        /// <summary>
        /// Deletes the embedded sets.
        /// </summary>
        private void DeleteEmbeddedSets( Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory setCategory )
        {
            // Exceptions from the prompt or the removal command are passed to
            // ExceptionHandler.Receive.
            try
            {
                // flag goes to IsLeavingGridEditorCancelled by ref and may come back false, in
                // which case removal is skipped but the selection is still cleared and the
                // commands refreshed; for categories that are not top sets, no prompt runs and
                // flag stays true.
                bool flag = true;
                if (setCategory.IsTopSet && IsLeavingGridEditorCancelled(setCategory, ref flag))
                {
                    return;
                }

                if (flag)
                {
                    // The WaitCursor is disposed when the using block exits, including on the
                    // early return.
                    using (new WaitCursor())
                    {
                        // A false result returns before the selection is cleared, so the selected
                        // sets and the command states stay as they were.
                        if (!(bool)ServiceProxy.CommandHandler.RemoveSetCommand.Execute(setCategory, setCategory.SelectedSets))
                        {
                            return;
                        }
                        // ActiveSet is cleared and the tree moved to the category node only when
                        // both the active category and the category being changed are top sets.
                        if (_configuration.ActiveSetCategory.IsTopSet && setCategory.IsTopSet)
                        {
                            _configuration.ActiveSetCategory.ActiveSet = null;
                            EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>().Publish(_configuration.ActiveSetCategory);
                        }
                    }
                }
                // Reached after a successful removal or when flag came back false.
                setCategory.SelectedSets.Clear();
                this.AddSetCommand.RaiseCanExecuteChanged();
                this.AddSetAndEditCommand.RaiseCanExecuteChanged();
                this.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                this.PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                this.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                this.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                this.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                this.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                this.PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                this.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
                this.GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Deletes the embedded sets.
        /// </summary>
        private void DeleteEmbeddedSetsForListBox(object[] paras)
        {
            try
            {
                // paras[0] is passed as the category and paras[1] as the sets, so paras needs at
                // least two elements or indexing throws into the catch; unlike DeleteEmbeddedSets,
                // there is no prompt here and the command's result does not change what follows.
                ServiceProxy.CommandHandler.RemoveSetCommand.Execute(paras[0], paras[1]);
                this.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                this.PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                this.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                this.DeleteEmbeddedSetsForListBoxCommand.RaiseCanExecuteChanged();
                this.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                this.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                this.PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                this.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
                this.GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
                this.PrepareAddShareableSetPermissionsCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Deletes the sets.
        /// </summary>
        private void DeleteSets()
        {
            try
            {
                // Only shareable categories get the permission check here; a throw is reported and
                // nothing is removed.
                if (_configuration.ActiveSetCategory.IsShareable)
                {
                    ServiceProxy.LocalService.CheckRMClientUserAccessPermission();
                }
                // editable may come back false from the prompt; removal is then skipped, while the
                // selection and the command states are still reset below.
                bool editable = true;
                if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref editable))
                {
                    return;
                }

                if (editable)
                {
                    // The removal works on _selectedSets; a false result returns before the
                    // selection is cleared.
                    using (new WaitCursor())
                    {
                        //Remove Set or Embedded Set
                        if (!(bool)ServiceProxy.CommandHandler.RemoveSetCommand.Execute(_configuration.ActiveSetCategory, this._selectedSets))
                        {
                            return;
                        }
                        // For a top set category, ActiveSet is cleared and the tree view moves
                        // back to the category node.
                        if (_configuration.ActiveSetCategory.IsTopSet)
                        {
                            _configuration.ActiveSetCategory.ActiveSet = null;
                            EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>().Publish(_configuration.ActiveSetCategory);
                        }
                    }
                }
                this._selectedSets.Clear();
                this.AddSetCommand.RaiseCanExecuteChanged();
                this.AddSetAndEditCommand.RaiseCanExecuteChanged();
                this.PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                this.AddTopSetCommand.RaiseCanExecuteChanged();
                this.CloseTopSetCommand.RaiseCanExecuteChanged();
                this.PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                this.PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Delete All the Sets under Active Set Category.
        /// </summary>
        private void DeleteAllSets()
        {
            try
            {
                using (new WaitCursor())
                {
                    // A null active category returns at once, and the using block still disposes
                    // the WaitCursor.
                    Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory activeSetCategory = _configuration.ActiveSetCategory;
                    if (null == activeSetCategory)
                        return;

                    //Force Remove Sets
                    if (!(bool)ServiceProxy.CommandHandler.ForceRemoveSetCommand.Execute(activeSetCategory, activeSetCategory?.Sets))
                    {
                        // ForceRemoveSetCommand receives every set in the category, not the
                        // selection; a false result leaves the editor as it is.
                        return;
                    }
                    // After a forced removal the field editor is hidden, ActiveSet is cleared and
                    // the tree moves to the category node; no commands are refreshed here.
                    IsShowingFields = false;
                    _configuration.ActiveSetCategory.ActiveSet = null;
                    EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>()
                        .Publish(_configuration.ActiveSetCategory);
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Deletes the sets from configuration tree view.
        /// </summary>
        private void DeleteSetFromTree()
        {
            try
            {
                // Only shareable categories are checked; a throw is reported and the tree is left
                // unchanged.
                if(_configuration.ActiveSetCategory.IsShareable)
                {
                    ServiceProxy.LocalService.CheckRMClientUserAccessPermission();
                }
                // The first key of SelectedItems is passed as the category and the first value as
                // the sets; if SelectedItems is empty, FirstOrDefault gives their type defaults.
                using (new WaitCursor())
                {
                    //Remove Set
                    if (!(bool)ServiceProxy.CommandHandler.RemoveSetCommand.Execute(
                        SelectedItems.Keys.FirstOrDefault(), SelectedItems.Values.FirstOrDefault()))
                    {
                        return;
                    }
                    // This runs only when the command returns true, hiding the fields and moving
                    // the tree to the category node.
                    IsShowingFields = false;
                    _configuration.ActiveSetCategory.ActiveSet = null;
                    EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>()
                        .Publish(_configuration.ActiveSetCategory);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Called to discard changes.
        /// </summary>
        private void DiscardChanges()
        {
            // The move commands are refreshed after DoDiscardChanges so they re-evaluate against
            // the state it leaves.
            DoDiscardChanges();
            this.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
            this.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Prepare the status before the user entering set editor.
        /// </summary>
        private void EditSet()
        {
            // A cancelled prompt leaves the active set and the field editor unchanged.
            bool editable = true;
            if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory, ref editable))
            {
                return;
            }

            if (editable)
            {
                // Only the first selected set is opened; SelectedSets must not be empty, and there
                // is no catch in this method, so an indexing error propagates.
                this._configuration.ActiveSetCategory.ActiveSet = (Pritatro.CommonCPS.RadioManagement.UIModels.Set)this.SelectedSets[0];
                this.IsShowingFields = true;
            }
        }

        /// <summary>
        /// Edits the column in active set category.
        /// </summary>
        private void EditSetColumn(object[] paras)
        {
            try
            {
                // The whole paras array goes to EditSetColumnCommand, which decides what its
                // elements mean.
                ServiceProxy.CommandHandler.EditSetColumnCommand.Execute(paras);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Edits the embedded set.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        private void EditEmbeddedSet(Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory setCategory)
        {
            // The leave prompt runs before the key-category checks below, so cancelling it also
            // stops the key editors.
            bool editable = true;
            if (IsLeavingGridEditorCancelled(setCategory, ref editable))
            {
                return;
            }

            // In single operation mode, four category names open a key editor through
            // PrepareEditKeyCommand instead of the field editor and return, whatever editable
            // holds.
            if (RuntimeInfo.IsOperationModeSingle)
            {
                if (setCategory.Name == "EnhancedPrivacyKeys")
                {
                    // KeyID comes from int.Parse of the stored field value; a null or non-numeric
                    // value throws, and nothing in this method catches it.
                    Pritatro.CommonCPS.RadioManagement.UIModels.PrivacyKey privacyKey = new Pritatro.CommonCPS.RadioManagement.UIModels.PrivacyKey { KeyID = int.Parse(setCategory.SelectedSets[0].Fields["ENHPRI_PKEYID"].ValueForCompare), Alias = setCategory.SelectedSets[0].Fields["ENHPRI_PKEYALIAS"].ValueForCompare };
                    string keyValue = setCategory.SelectedSets[0].Fields["ENHPRI_PKEY"].ValueForCompare;
                    // KeyValue is set only when the stored value is neither empty nor "∅";
                    // otherwise the key model keeps its default value.
                    if (IsNotNullOrHiddenSymbol(keyValue))
                    {
                        privacyKey.KeyValue = keyValue;
                    }
                    // The key type, the key model and the selected set are handed to
                    // PrepareEditKeyCommand together.
                    ServiceProxy.CommandHandler.PrepareEditKeyCommand.Execute(
                        Server.CommonDBConstants.MatrixKeyType.PrivacyKey, privacyKey, setCategory.SelectedSets[0]);
                    return;
                }
                if (setCategory.Name == "RASKeys")
                {
                    // RAS keys take only an alias and a value from their fields; no KeyID is
                    // parsed.
                    Pritatro.CommonCPS.RadioManagement.UIModels.RASKey rasKey = new Pritatro.CommonCPS.RadioManagement.UIModels.RASKey { Alias = setCategory.SelectedSets[0].Fields["RASDATA_RASALIAS"].ValueForCompare };
                    string keyValue = setCategory.SelectedSets[0].Fields["RASDATA_RASKEY"].ValueForCompare;
                    if (IsNotNullOrHiddenSymbol(keyValue))
                    {
                        rasKey.KeyValue = keyValue;
                    }
                    ServiceProxy.CommandHandler.PrepareEditKeyCommand.Execute(
                        Server.CommonDBConstants.MatrixKeyType.RasKey, rasKey, setCategory.SelectedSets[0]);
                    return;
                }
                if (setCategory.Name == "AESKeys")
                {
                    // Same pattern as the privacy key, using the AES field names and the Aesykey
                    // type.
                    Pritatro.CommonCPS.RadioManagement.UIModels.SymmetricKey symmetricKey = new Pritatro.CommonCPS.RadioManagement.UIModels.SymmetricKey { KeyID = int.Parse(setCategory.SelectedSets[0].Fields["AESPRI_PKEYID"].ValueForCompare), Alias = setCategory.SelectedSets[0].Fields["AESPRI_PKEYALIAS"].ValueForCompare };
                    string keyValue = setCategory.SelectedSets[0].Fields["AESPRI_PKEY"].ValueForCompare;
                    if (IsNotNullOrHiddenSymbol(keyValue))
                    {
                        symmetricKey.KeyValue = keyValue;
                    }
                    ServiceProxy.CommandHandler.PrepareEditKeyCommand.Execute(
                        Server.CommonDBConstants.MatrixKeyType.Aesykey, symmetricKey, setCategory.SelectedSets[0]);
                    return;
                }
                if (setCategory.Name == "OTAPAuthenticationKey")
                {
                    // Same pattern again, using the OTAP field names and the OtapKey type.
                    Pritatro.CommonCPS.RadioManagement.UIModels.OTAPKey otapKey = new Pritatro.CommonCPS.RadioManagement.UIModels.OTAPKey { KeyID = int.Parse(setCategory.SelectedSets[0].Fields["OC_OTAPAUTHKEYID_CPS"].ValueForCompare), Alias = setCategory.SelectedSets[0].Fields["OC_OTAPCTMKYALS"].ValueForCompare };
                    string keyValue = setCategory.SelectedSets[0].Fields["OC_OTAPCTMKEY"].ValueForCompare; 
                    if (IsNotNullOrHiddenSymbol(keyValue))
                    {
                        otapKey.KeyValue = keyValue;
                    }
                    ServiceProxy.CommandHandler.PrepareEditKeyCommand.Execute(
                        Server.CommonDBConstants.MatrixKeyType.OtapKey, otapKey, setCategory.SelectedSets[0]);
                    return;
                }
            }

            // Reached for other categories, or outside single mode; if editable is false, nothing
            // changes.
            if (editable)
            {
                // The category's ActiveSet is set before the category becomes active, and only
                // then are the fields shown.
                setCategory.ActiveSet = (Pritatro.CommonCPS.RadioManagement.UIModels.Set)setCategory.SelectedSets[0];
                this._configuration.ActiveSetCategory = setCategory;
                this.IsShowingFields = true;
            }
        }

        /// <summary>
        /// To check whether a value should be discard
        /// </summary>
        /// <param name="value">the string value</param>
        /// <returns>if the value should be discard</returns>
        private static bool IsNotNullOrHiddenSymbol(string value)
        {
            // Example: null, "" and "∅" give false; "1A2B" gives true.
            return !string.IsNullOrEmpty(value) && value != "∅";
        }

        #region FillDown
        /// <summary>
        /// Fills down the specified fields.
        /// </summary>
        /// <param name="fields">The fields.</param>
        private void FillDown( IList<Pritatro.CommonCPS.RadioManagement.UIModels.FieldBase> fields )
        {
            try
            {
                // The fields list goes unchanged to FillDownCommand.
                ServiceProxy.CommandHandler.FillDownCommand.Execute(fields);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Filters the invalid result
        /// </summary>
        /// <param name="para">The arguments.</param>
        private void FilterInvalidResult(object[] para)
        {
            try
            {
                // para is forwarded as-is to the same FilterCommand that FilterWarningMessage
                // uses.
                ServiceProxy.CommandHandler.FilterCommand.Execute(para);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }
        #endregion

        /// <summary>
        /// Filters the message.
        /// </summary>
        private void FilterWarningMessage()
        {
            try
            {
                // The filter string and the warnings list are packed into an object array, the
                // same shape FilterInvalidResult forwards.
                ServiceProxy.CommandHandler.FilterCommand.Execute(new object[]
                                                                      {
                                                                          _configuration.WarningMessageFilterString,
                                                                          _configuration.Warnings
                                                                      });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Handles the editor closing event.
        /// </summary>
        /// <param name="e"></param>
        private void HandleEditorClosing(SetEditorClosingRoutedEventArgs e)
        {
            // The leave prompt runs only for a dirty category that is a top set, or when going
            // back to the top set category view; otherwise e.IsCancelled keeps the value the
            // caller gave it.
            if (this.IsDirty(this._configuration.ActiveSetCategory))
            {
                if (this._configuration.ActiveSetCategory.IsTopSet || e.IsGoBackTopSetCategoryView)
                {
                    e.IsCancelled = IsLeavingSetCancelled();
                }
            }

            // A cancelled close, whether from the prompt or preset by the caller, leaves the
            // active category and set unchanged.
            if (e.IsCancelled)
            {
                return;
            }

            // An embedded category returns to its parent as the active category, while a top set
            // category stays active with its ActiveSet cleared.
            if (!this._configuration.ActiveSetCategory.IsTopSet)
            {
                this._configuration.ActiveSetCategory =
                    this._configuration.ActiveSetCategory.ParentSetCategory;
            }
            else
            {
                this._configuration.ActiveSetCategory.ActiveSet = null;
            }

            // Alway need navigation to parent node. to make single set tree node is selected and seta not shown.
            this.TryPublishPresentationEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent, Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory>
                (this._configuration.ActiveSetCategory);
        }

        /// <summary>
        /// Hides the fields.
        /// </summary>
        private void HideFields()
        {
            this.IsShowingFields = false;
        }

        /// <summary>
        /// Moves the embedded set down.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        private void MoveEmbeddedSetDown(Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory setCategory)
        {
            try
            {
                // Only the first selected set is moved; afterwards the move and copy commands
                // re-evaluate and the grid named by UIName is asked to refresh.
                this.ServiceProxy.CommandHandler.MoveSetDown.Execute(new MoveSetContext() { Set = setCategory.SelectedSets[0] });
                this.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                this.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                this.PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                EventAggregator.GetEvent<RefreshRequestedEvent>().Publish(setCategory.UIName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Moves the set down.
        /// </summary>
        private void MoveSetDown()
        {
            try
            {
                // _selectedSets must not be empty, since its first element is used throughout; an
                // error from indexing goes to the catch.
                this.ServiceProxy.CommandHandler.MoveSetDown.Execute(new MoveSetContext() { Set = this._selectedSets[0] });

                // For a top set category, the set tree view is pointed at the moved set.
                if (_configuration.ActiveSetCategory.IsTopSet)
                {
                    UpdateActiveNodeForSetTreeViewRequestedEventParam param = new UpdateActiveNodeForSetTreeViewRequestedEventParam {
                        ActiveSet = this._selectedSets[0]
                    };
                    this.EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>().Publish(param);
                }
                // When the moved set's parent is a SetCategory, that category keeps the set active
                // and its view is refreshed; any other parent skips this step.
                Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory parentSetCategory = this._selectedSets[0].Parent as Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory;
                if (parentSetCategory != null)
                {
                    parentSetCategory.ActiveSet = this._selectedSets[0];
                    EventAggregator.GetEvent<RefreshRequestedEvent>().Publish(parentSetCategory.UIName);
                }

                this.MoveSetUpCommand.RaiseCanExecuteChanged();
                this.MoveSetDownCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Exports the selected embedded sets when there are any, and otherwise every set in the
        /// category, using the column order and translated column names carried in args.
        /// </summary>
        private void GridToFileEmbedded(SetExportArgs args)
        {
            try
            {
                if (args.SetCategory.SelectedSets.Any())
                {
                    ServiceProxy.CommandHandler.ExportEmbeddedSetGridToFileCommand.Execute(args.SetCategory.SelectedSets, args.OrderdColumnNamesList, args.TranslatedColumnNamesList);

                }
                else
                {
                    ServiceProxy.CommandHandler.ExportEmbeddedSetGridToFileCommand.Execute(args.SetCategory.Sets, args.OrderdColumnNamesList, args.TranslatedColumnNamesList);
                }
                this.GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// args is passed whole to the import command, and no command states are refreshed
        /// afterwards.
        /// </summary>
        private void FileToGridEmbedded(SetImportArgs args)
        {
            try
            {
                this.ServiceProxy.CommandHandler.ImportFileToEmbeddedSetGridCommand.Execute(args);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Moves the embedded set up.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        private void MoveEmbeddedSetUp(Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory setCategory)
        {
            try
            {
                // Mirrors MoveEmbeddedSetDown in the other direction: only the first selected set
                // moves, then the commands re-evaluate and the category's grid is refreshed.
                this.ServiceProxy.CommandHandler.MoveSetUp.Execute(new MoveSetContext() { Set = setCategory.SelectedSets[0] });
                this.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                this.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                this.PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                EventAggregator.GetEvent<RefreshRequestedEvent>().Publish(setCategory.UIName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }
        #endregion
    }
}
