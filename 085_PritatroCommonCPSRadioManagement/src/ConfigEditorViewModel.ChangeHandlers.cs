/*
 * Handles change notifications from the configuration model and dialog-request events for the
 * configuration editor view model. It opens the move-position and key-view password dialogs
 * through Prism interaction requests. It vetoes switching the active set or set category while the
 * editor holds unsaved changes, and refreshes command CanExecute states after each change. It
 * republishes tree-view, path and refresh updates through the event aggregator. When the
 * "ActiveSetCategory" property changes, handlers are attached to the new active set category and
 * its active set; those handlers then drive the later path and command updates. The file also has
 * static helpers that keep voice data per TTS phrase in a shared dictionary.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        /// <summary>
        /// Builds a MoveSetPositionViewModel from the event aggregator, the command handler and the
        /// given context, and raises it under the move-to-position title. If IsConfigEditorActive
        /// returns false, the request is dropped without any feedback.
        /// </summary>
        private void OnShowMoveSetPositionDialogRequested(MoveSetContext moveSetPositionContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            this.ShowMoveSetPositionDialogRequest.Raise(
                new MoveSetPositionViewModel(this.EventAggregator, 
                                             base.ServiceProxy.CommandHandler,
                                             moveSetPositionContext)
                    {
                        Title = Resources.RMC_Action_MoveToPosition
                    });
        }

        /// <summary>
        /// Unlike the move-position and check-password handlers, this one does not check
        /// IsConfigEditorActive, so the dialog is raised whenever the event arrives.
        /// </summary>
        private void OnShowAddKeyViewPasswordDialogRequestedEvent(AddKeyViewPasswordContext addKeyViewPasswordContext)
        {
            this.ShowAddKeyViewPasswordDialogRequest.Raise(
                new AddKeyViewPasswordViewModel(this.EventAggregator,
                                                 base.ServiceProxy.CommandHandler,
                                                 addKeyViewPasswordContext) {Title = Resources.RMC_Title_AddKeyViewPassword});
        }
        
        /// <summary>
        /// Raises the check-password dialog only while IsConfigEditorActive is true; otherwise it
        /// returns at once.
        /// </summary>
        private void OnShowCheckKeyViewPasswordDialogRequested(CheckKeyViewPasswordContext checkKeyViewPasswordContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            this.ShowCheckKeyViewPasswordDialogRequest.Raise(
                new CheckKeyViewPasswordViewModel(this.EventAggregator,
                                             base.ServiceProxy.CommandHandler,
                                             checkKeyViewPasswordContext) { Title = Resources.RMC_Title_CheckKeyViewPassword });
        }

        /// <summary>
        /// Like the add-password handler, this raises its dialog without checking
        /// IsConfigEditorActive.
        /// </summary>
        private void OnShowChangeKeyViewPasswordDialogRequestedEvent(ChangeKeyViewPasswordContext changeKeyViewPasswordContext)
        {
            this.ShowChangeKeyViewPasswordDialogRequest.Raise(
                new ChangeKeyViewPasswordViewModel(this.EventAggregator,
                                                 base.ServiceProxy.CommandHandler,
                                                 changeKeyViewPasswordContext) { Title = Resources.RMC_Title_ChangeKeyViewPassword });
        }

        //send message about to reload upper level set with limited no.
        private void OnLimitedSetRefreshRequestedEvent(SetCategory setCategory)
        {
            // Hands the category straight to LimitedRefreshUtility; no editor-state check is made
            // here.
            LimitedRefreshUtility.RefreshSetCategory(setCategory);
        }

        /// <summary>
        /// Subscribed to the active set category's ActiveSetChanging event when that category
        /// becomes active. Setting e.IsCancelled to true vetoes the switch to e.NewSet.
        /// </summary>
        private void configuration_ActiveSetChanging(object sender, ActiveSetChangingEventArgs e)
        {
            //NA for case:when select a <all single> top set and its children
            if (_configuration.ActiveSetCategory == null
                || !_configuration.ActiveSetCategory.IsTopSet
                || (_configuration.ActiveSetCategory.IsTopSet && _configuration.ActiveSetCategory.ActiveSet == null))
            {
                // Nothing is vetoed when there is no active category, when it is not a top set, or
                // when it is a top set with no active set.
                return;
            }
            //NA for case:select an previous disabled set
            if (e.NewSet != null && e.NewSet.Parent as SetCategory != _configuration.ActiveSetCategory)
            {
                // A new set whose parent is a different category from the active one is left
                // alone, so no prompt appears.
                return;
            }
            // When the editor is dirty and the new set is null nothing is done; otherwise the
            // user is asked whether to abandon the changes.
            if (this.IsInEditor && this.IsDirty(_configuration.ActiveSetCategory))
            {
                if (e.NewSet == null)
                {
                    return;
                }
                // The veto is whatever IsLeavingSetCancelled returns.
                e.IsCancelled = this.IsLeavingSetCancelled();
                // This is published whether or not the switch was cancelled, as soon as a dirty
                // editor meets a non-null new set.
                this.EventAggregator.GetEvent<CancelNextSelectedNodesCollectionChangedEvent>().Publish(true);
            }
        }

        /// <summary>
        /// Subscribed by the configuration as a veto hook for changes of the active set category.
        /// The grid-editor check runs first, and a cancel there ends the method before any dirty
        /// check.
        /// </summary>
        private void configuration_ActiveSetCategoryChanging(object sender, ActiveSetCategoryChangingEventArgs e)
        {
            if (this.IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory))
            {
                e.IsCancelled = true;
                return;
            }
            //na for active set category cannot be null
            //and active cateory require active set is not null.
            if (_configuration.ActiveSetCategory == null
                || (_configuration.ActiveSetCategory.IsTopSet && _configuration.ActiveSetCategory.ActiveSet == null))
            {
                // With no active category, or an active top set that has no active set, there are
                // no changes to protect, so the switch is allowed.
                return;
            }
            // The user is prompted only when the active category is dirty and e.NewSetCategory is
            // not null.
            if (this.IsDirty(_configuration.ActiveSetCategory))
            {
                if (e.NewSetCategory == null)
                {
                    return;
                }
                //previous set category that changed
                //na if the top set is not changed
                if (ConfigEditorUtility.GetTopLevelSetCategoryName(e.NewSetCategory) 
                    == ConfigEditorUtility.GetTopLevelSetCategoryName(_configuration.ActiveSetCategory))
                {
                    return;
                }
				// Asks the user whether confirm to abandon the changes
                e.IsCancelled = this.IsLeavingSetCancelled();

                // Published the event so that the select set node can call back reselect the present node
                this.EventAggregator.GetEvent<CancelNextSelectedNodesCollectionChangedEvent>().Publish(true);
            }
        }

        /// <summary>
        /// Dispatches on property-name strings, which must match the model's property names exactly
        /// or that branch never runs.
        /// </summary>
        private void configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsNeedUpdateInvalids")
            {
                // Asks the validation pane docked at DockPanelNames.Default to update its tag.
                this.EventAggregator.GetEvent<NeedUpdateValidationPaneTagRequestedEvent>().Publish(DockPanelNames.Default);
            }
            else if (e.PropertyName == "ActiveSetCategory")
            {
                // State is reset before the commands are refreshed below, so their CanExecute
                // checks see the new category, the recomputed IsInEditor and an empty selection.
                _noNeedToShowFields = false;
                IsInEditor = CheckIfInEditor();
                _selectedSets.Clear();
                AddSetCommand.RaiseCanExecuteChanged();
                AddSetAndEditCommand.RaiseCanExecuteChanged();
                AddTopSetCommand.RaiseCanExecuteChanged();
                CloseTopSetCommand.RaiseCanExecuteChanged();
                DeleteSetsCommand.RaiseCanExecuteChanged();
                DeleteAllSetsCommand.RaiseCanExecuteChanged();
                DeleteSetFromTreeCommand.RaiseCanExecuteChanged();
                EditSetCommand.RaiseCanExecuteChanged();
                PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                PasteSetsCommand.RaiseCanExecuteChanged();
                GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
                PrepareExportContactSetToFileCommand.RaiseCanExecuteChanged();
                PrepareImportFileToContactSetCommand.RaiseCanExecuteChanged();
                RefreshCpsIoMenuButton();

                // With no active category, only the resets and command refreshes above happen: no
                // tree update, no path update and no handler wiring.
                if (_configuration.ActiveSetCategory == null)
                {
                    return;
                }

                if (_configuration.ActiveSetCategory.IsTopSet)
                {
                    // A top-set category is sent to the top-set-category tree through
                    // TryPublishPresentationEvent.
                    this.TryPublishPresentationEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent, SetCategory>(
                       _configuration.ActiveSetCategory);
                }

                //when active set category is not Top Set, Update Set tree view.
                if (!_configuration.ActiveSetCategory.IsTopSet)
                {
                    // For a nested category, the enclosing top-level set is found and its parent
                    // category is read, so the trees can highlight from the top level down.
                    var topSet = ConfigEditorUtility.GetTopLevelSet(_configuration.ActiveSetCategory);
                    var setCategory = topSet.Parent as SetCategory;

                    // A single-instance category that has reached its maximum count is shown in
                    // the top-set-category tree instead of the set tree.
                    if(ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(setCategory))
                    {
                        this.EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>().Publish(setCategory);
                    }
                    else
                    {
                        var eventParam = new UpdateActiveNodeForSetTreeViewRequestedEventParam()
                        {
                            ActiveSet = topSet
                        };
                        this.EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>().Publish(eventParam);
                    }
                }
                else if (_configuration.ActiveSetCategory.ActiveSet != null)
                {
                    // A top set category with an active set has that set selected in the set tree.
                    var eventParam = new UpdateActiveNodeForSetTreeViewRequestedEventParam()
                    {
                        ActiveSet = _configuration.ActiveSetCategory.ActiveSet
                    };
                    this.EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>().Publish(eventParam);
                }

                UpdatePathSections();

                // The handler is removed before it is added. Delegates for the same method and
                // target compare equal, so this keeps a single subscription when the same category
                // becomes active again.
                _configuration.ActiveSetCategory.PropertyChanged -= new PropertyChangedEventHandler(configuration_ActiveSetCategory_PropertyChanged);
                _configuration.ActiveSetCategory.PropertyChanged += new PropertyChangedEventHandler(configuration_ActiveSetCategory_PropertyChanged);
                _configuration.ActiveSetCategory.ActiveSetChanging -= new SetCategory.ActiveSetChangingEventHandler(configuration_ActiveSetChanging);
                _configuration.ActiveSetCategory.ActiveSetChanging += new SetCategory.ActiveSetChangingEventHandler(configuration_ActiveSetChanging);
                
                // Without an active set there is nothing more to wire.
                if (_configuration.ActiveSetCategory.ActiveSet == null)
                {
                    return;
                }
                // Lets changes to the active set's properties reach ActiveSet_PropertyChanged,
                // which updates the path and save-related commands.
                _configuration.ActiveSetCategory.ActiveSet.PropertyChanged += new PropertyChangedEventHandler(ActiveSet_PropertyChanged);
            }
            else if (e.PropertyName == "IsDirty")
            {
                // A dirty-flag change only affects the path display here.
                UpdatePathSections();
            }
        }

      

        //Store the set voice data in dictionary,if the voice in set name dictionary not contain the set voice data ,
        //add it to the phrase dictionary
        public static void AddTtsFieldInfoToPhraseDictionary(BL.Utility.TtsVaAppEventArgs e, byte[] voiceData)
        {
            // Keyed by TtsPhrase, and the static dictionary is shared by all instances. The first
            // voice data stored for a phrase is kept, and later calls with the same phrase do
            // nothing.
            if(!_ttsVaFieldInfo.ContainsKey(e.TtsPhrase))
            {
                _ttsVaFieldInfo.Add(e.TtsPhrase, voiceData);
            }
        }

        //Delete the field's voice data from the dictionary,if the dictionary contains it
        public static void RemoveTtsFieldInfoFromPhraseDictionary(BL.Utility.TtsVaAppEventArgs e)
        {
            // Entries are added and removed under TtsPhrase.
            if(_ttsVaFieldInfo.ContainsKey(e.TtsPhrase))
            {
                // Removing a phrase that is absent is a no-op because of the ContainsKey check.
                _ttsVaFieldInfo.Remove(e.TtsPhrase);
            }
        }

        //Clear the set voice data in dictionary,if the voice data dictionary has entries
        public static void ClearTtsPhraseDictionary()
        {
            // An empty dictionary is left untouched.
            if(_ttsVaFieldInfo.Any())
            {
                _ttsVaFieldInfo.Clear();
            }
        }

        //add  voice data to db 
        public static RMFile AddTtsRMFile( byte[] voiceData)
        {
          // Stores the bytes as a file of type FileType.RmVoice through the ServerAccessor
          // instance and returns the RMFile that AddFile gives back.
          return ServerAccessor.GetInstance(true, false).AddFile(voiceData, FileType.RmVoice);
        }

        /// <summary>
        /// Attached to each category when it becomes active, so events from a category that is no
        /// longer the active one are ignored here.
        /// </summary>
        private void configuration_ActiveSetCategory_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != _configuration.ActiveSetCategory)
            {
                return;
            }
            if (e.PropertyName == "ActiveSet")
            {
                // These two updates run even when the new ActiveSet is null, before the null check
                // below.
                DeleteSetFromTreeCommand.RaiseCanExecuteChanged();
                UpdatePathSections();
                if (_configuration.ActiveSetCategory.ActiveSet == null)
                {
                    return;
                }

                if (_configuration.ActiveSetCategory.IsTopSet)
                {
                    var eveneParam = new UpdateActiveNodeForSetTreeViewRequestedEventParam()
                    {
                        ActiveSet = _configuration.ActiveSetCategory.ActiveSet
                    };
                    // Only a top set category's new active set is pushed to the set tree here.
                    this.TryPublishPresentationEvent<UpdateActiveNodeForSetTreeViewRequestedEvent, UpdateActiveNodeForSetTreeViewRequestedEventParam>(eveneParam);
                }

                // Remove-then-add keeps one subscription to the active set even if this branch
                // runs again for the same set.
                _configuration.ActiveSetCategory.ActiveSet.PropertyChanged -= new PropertyChangedEventHandler(ActiveSet_PropertyChanged);
                _configuration.ActiveSetCategory.ActiveSet.PropertyChanged += new PropertyChangedEventHandler(ActiveSet_PropertyChanged);
            }
            else if (e.PropertyName == "IsDirty")
            {
                // A change in the category's dirty state toggles whether save and discard are
                // allowed.
                base.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                DiscardChangesCommand.RaiseCanExecuteChanged();
                UpdatePathSections();
            }
            else if (_configuration.ActiveSetCategory != null && _configuration.ActiveSetCategory.IsTopSet && !_configuration.ActiveSetCategory.Visible)
            {
                // Any other property change on an active top set that has become invisible moves
                // the active category to the root category from GetRootSetCategory, if one is
                // found.
                var activeSet = ConfigEditorUtility.GetRootSetCategory(_configuration.ActiveSetCategory);
                if (activeSet != null)
                {
                    _configuration.ActiveSetCategory = activeSet;
                }
            }
        }

        private void ActiveSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The path is rebuilt for every property change of the active set, before any
            // filtering by name.
            UpdatePathSections();

            // An alias change always refreshes the sets tree; a validity change does so only when
            // the active category is a top set.
            if (e.PropertyName == "Alias" || (e.PropertyName == "IsValid" && _configuration.ActiveSetCategory.IsTopSet))
            {
                this.EventAggregator.GetEvent<RefreshSetsTreeViewRequestedEvent>().Publish(_configuration.ActiveSetCategory);
            }

            // Save, discard and the IO menu button are refreshed for every property change, not
            // only IsDirty.
            base.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
            DiscardChangesCommand.RaiseCanExecuteChanged();
            RefreshCpsIoMenuButton();

            if (e.PropertyName == "IsDirty")
            {
                // Spell check depends on the dirty state, so it is refreshed only on that
                // property.
                base.CommandProxy.PrepareSpellCheckCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Each change to the selection re-evaluates every command whose CanExecute depends on
        /// which sets are selected.
        /// </summary>
        private void selectedSets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
            base.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
            DiscardChangesCommand.RaiseCanExecuteChanged();
            DeleteSetsCommand.RaiseCanExecuteChanged();
            DeleteAllSetsCommand.RaiseCanExecuteChanged();
            EditSetCommand.RaiseCanExecuteChanged();
            MoveSetDownCommand.RaiseCanExecuteChanged();
            MoveSetUpCommand.RaiseCanExecuteChanged();
            PrepareAddSetCopiesCommand.RaiseCanExecuteChanged();
            PrepareCopyShareableTopSetCommand.RaiseCanExecuteChanged();
            PrepareShowRelatedConfigurationsCommand.RaiseCanExecuteChanged();
            PrepareShowRelatedSetsCommand.RaiseCanExecuteChanged();
            PrepareShowRelatedSetsFromTreeCommand.RaiseCanExecuteChanged();
            PrepareAddShareableSetPermissionsCommand.RaiseCanExecuteChanged();
            GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
            PrepareExportContactSetToFileCommand.RaiseCanExecuteChanged();
            PrepareImportFileToContactSetCommand.RaiseCanExecuteChanged();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base handler runs first, and the switch below adds editor-specific reactions.
            base.OnPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case "Configuration":
                    // Publishes the current configuration as the runtime's active data context
                    // whenever the Configuration property changes.
                    RuntimeInfo.ActiveDataContext = _configuration;
                    base.CommandProxy.ExportConfigurationCommand.RaiseCanExecuteChanged();
                    base.CommandProxy.PrepareReportsCommand.RaiseCanExecuteChanged();
                    break;
                case "IsShowingFields":
                    // CheckIfInEditor reads IsShowingFields, so IsInEditor must be recomputed
                    // before the commands that depend on it are refreshed.
                    IsInEditor = CheckIfInEditor();
                    base.CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
                    base.CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                    DiscardChangesCommand.RaiseCanExecuteChanged();
                    AddSetCommand.RaiseCanExecuteChanged();
                    AddSetAndEditCommand.RaiseCanExecuteChanged();
                    AddTopSetCommand.RaiseCanExecuteChanged();
                    CloseTopSetCommand.RaiseCanExecuteChanged();
                    PrepareAssignSetsCommand.RaiseCanExecuteChanged();
                    PrepareCopySetsFromConfigurationCommand.RaiseCanExecuteChanged();
                    AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                    PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
                    EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                    DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                    MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                    MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                    PrepareShowCopyEmbeddedSetsCommand.RaiseCanExecuteChanged();
                    PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
                    PrepareShowRelatedConfigurationsCommand.RaiseCanExecuteChanged();
                    PrepareShowRelatedSetsFromTreeCommand.RaiseCanExecuteChanged();
                    GridToFileEmbeddedCommand.RaiseCanExecuteChanged();
                    PrepareAddShareableSetPermissionsCommand.RaiseCanExecuteChanged();

                    UpdatePathSections();
                    break;
            }
        }

        private void RegisterSetsCollectionChanged(SetCategory setCategory)
        {
            // The lambda captures setCategory and cannot be unsubscribed. Each call adds another
            // subscription, so calling this twice for one category publishes twice per collection
            // change.
            setCategory.Sets.CollectionChanged += (sender, e) =>
                                                      {
                                                          this.EventAggregator.GetEvent<RefreshSetsTreeViewRequestedEvent>().Publish(
                                                              setCategory);
                                                      };
        }

        /// <summary>
        /// Returns true for any nested category, and for a top-set category only while fields are
        /// shown. For example, a top-set category with IsShowingFields false gives false; a child
        /// category gives true either way.
        /// </summary>
        private bool CheckIfInEditor()
        {
            if (Configuration == null)
            {
                return false;
            }
            if (Configuration.ActiveSetCategory == null)
            {
                return false;
            }
            return !Configuration.ActiveSetCategory.IsTopSet || this.IsShowingFields;
        }

        /// <summary>
        /// Walks up ParentSetCategory recursively until a top set is found. It returns null if the
        /// chain ends without one, so recursion depth equals the nesting depth.
        /// </summary>
        private static SetCategory GetTopSetCategory(SetCategory setCategory)
        {
            if (setCategory == null)
            {
                return null;
            } 
            if (setCategory.IsTopSet)
            {
                return setCategory;
            }
            return GetTopSetCategory(setCategory.ParentSetCategory);
        }

        private void DoDiscardChanges()
        {
            // Declared outside the try so the finally block can still read it after an exception.
            SetCategory discardedSetCategory = null;

            try
            {
                discardedSetCategory = _configuration.ActiveSetCategory;

                // The last argument is true when the editor is not open. The command's object
                // result is cast to bool, and the navigation below runs only on true.
                var returnValue = (bool)base.ServiceProxy.CommandHandler.DiscardSetCommand.Execute(
                    discardedSetCategory, true, !IsInEditor);

                var topSet = GetTopSet(discardedSetCategory); //may null

                // An early return still runs the finally block, so a refresh is published even
                // when no navigation happens.
                if (topSet == null)
                {
                    return;
                }

                if (!returnValue)
                {
                    return;
                }

                // After a new, unsaved set is discarded there is nothing left to show, so the
                // editor moves to a containing category.
                if (discardedSetCategory.ActiveSet.IsNew)
                {
                    if (discardedSetCategory.IsShareable)
                    {
                        // A shareable category goes back to the category that holds the top set.
                        discardedSetCategory = topSet.Parent as SetCategory;
                    }
                    else if (this.ShouldGoToParentSetCategory(topSet))
                    {
                        // Otherwise it goes up one level only when ShouldGoToParentSetCategory
                        // agrees; else it stays on the same category.
                        discardedSetCategory = discardedSetCategory.ParentSetCategory;
                    }

                    this.IsShowingFields = false;//Back to SetCategory

                    this.EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>().Publish(discardedSetCategory);
                }
                else if (discardedSetCategory.IsTopSet)
                {
                    // An existing top set whose fields were shown keeps its set selected, so the
                    // set tree reselects it.
                    if (this.IsShowingFields && !topSet.IsNew)
                    {
                        var eventParam = new UpdateActiveNodeForSetTreeViewRequestedEventParam()
                        {
                            ActiveSet = discardedSetCategory.ActiveSet
                        };

                        this.EventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>().Publish(eventParam);
                    }
                    else
                    {
                        if (this.IsShowingFields)
                        {
                            // When fields were shown for a new top set, the active set is cleared
                            // so the category view appears without a selection.
                            discardedSetCategory.ActiveSet = null;
                        }
                        this.EventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>()
                            .Publish(discardedSetCategory);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
            finally
            {
                // UIName is read with a null-conditional, so a null category still publishes a
                // refresh with a null name. The refresh is published on success, on early return
                // and after an exception.
                string setCategoryName = discardedSetCategory?.UIName;
                base.EventAggregator.GetEvent<RefreshRequestedEvent>().Publish(setCategoryName);
            }
        }

        private bool ShouldGoToParentSetCategory(Pritatro.CommonCPS.RadioManagement.UIModels.Set topSet)
        {
            // True when the top set is new or is not the category's active set, and the active
            // category is not a top set. For example, a nested category whose active set differs
            // from topSet gives true; any top-set category gives false.
            return (topSet.IsNew || _configuration.ActiveSetCategory.ActiveSet != topSet)
                   && !_configuration.ActiveSetCategory.IsTopSet;
        }

        private bool DoPrepareSaveAsSetInConfiguration()
        {
            try
            {
                // Prepares a save-as for the top set of the active category. An exception is
                // passed to ExceptionHandler and reported as false.
                return (bool)base.ServiceProxy.CommandHandler.PrepareSetSaveAsCommand.Execute(
                    GetTopSet(_configuration.ActiveSetCategory));
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                return false;
            }
        }

        private string GetExistingKeyViewPassword()
        {
            // The command handler is cast to the key-view password interface, so a handler without
            // it throws InvalidCastException. A non-string result comes back as null.
            return ((IKeyViewPasswordICommandImplementation)base.ServiceProxy.CommandHandler)
                .GetCurrentKeyViewPasswordCommand.Execute(_workingArchiveInfo.Guid) as string;
        }

        private byte[] GetExistingArchiveProtectionPassHash()
        {
            // Same pattern as the key-view password lookup, keyed by the working archive's Guid; a
            // non-byte-array result comes back as null.
            return ((IArchivePasswordICommandImplementation)base.ServiceProxy.CommandHandler)
                .GetCurrentArchiveProtectionPasswordHashCommand.Execute(_workingArchiveInfo.Guid) as byte[];
        }
    }
}
