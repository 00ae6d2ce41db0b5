/*
 * Handles the configuration editor's requests from the rest of the application and exposes the
 * state and commands its views bind to. Event handlers refresh path sections or the IO menu
 * button, or open the shareable-set permissions dialog when the editor is the active module.
 * Backstage helpers first check the open archive and then run shared commands through the service
 * proxy's command handler. The ActiveSetCategory and Configuration setters hold most of the logic:
 * the first may prompt before leaving a dirty set, and the second disposes a replaced document and
 * re-registers collection handlers. The InteractionRequest and DelegateCommand properties have
 * private setters, so only this class can assign them.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;

using Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Set;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.RASKey;
using Pritatro.CommonCPS.RadioManagement.PrivacyKey;
using Pritatro.CommonCPS.RadioManagement.OTAPKey;
using Pritatro.CommonCPS.RadioManagement.SymmetricKey;
using System.Collections;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using System;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;

using Common = Pritatro.Common;
using Pritatro.Common.Extensions;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public partial class ConfigEditorViewModel: ContainerViewModelBase<object>
    {
        /// <summary>
        /// The argument is ignored; a forced configuration request only recomputes the path
        /// sections.
        /// </summary>
        private void OnForceConfigurationRequested(object obj)
        {
            UpdatePathSections();
        }

        /// <summary>
        /// The argument is ignored; any change of active data context re-evaluates the CPS IO menu
        /// button.
        /// </summary>
        private void OnActiveDataContextChanged(object obj)
        {
            RefreshCpsIoMenuButton();
        }

        /// <summary>
        /// Opens the add-shareable-set-permissions dialog, but only while the configuration editor
        /// is the active main module, so other modules can publish the same request without this
        /// editor reacting. The dialog view model gets the event aggregator, the shared command
        /// handler and the request context, plus a localized title.
        /// </summary>
        private void OnShowAddShareableSetPermissionsDialogRequested(AddShareableSetPermissionsContext context)
        {
            if (RuntimeInfo.ActiveMainModule != "ConfigurationEditor")
            {
                return;
            }

            // The request is read into a local and raised with the new view model, so the view
            // bound to it shows the dialog.
            InteractionRequest<AddShareableSetPermissionsViewModel> request = this.ShowAddShareableSetPermissionsDialogRequest;
            AddShareableSetPermissionsViewModel viewModel = new AddShareableSetPermissionsViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, context)
            {
                Title = Resources.RMC_Title_AddShareableSetPermissions
            };
            request.Raise(viewModel);
        }

        /// <summary>
        /// Fixed name of the main view served by this view model.
        /// </summary>
        protected override string GetMainViewName()
        {
            return "ConfigEditorView";
        }

        /// <summary>
        /// No main view id maps to a filter option here: the out value is only a placeholder object
        /// and the method always returns false.
        /// </summary>
        protected override bool TranslateViewIdToFilterOption(string mainViewId, out object filterOption)
        {
            filterOption = new object();
            return false;
        }

        #region Backstage commands handlers
        /// <summary>
        /// Prepares a device read. If HandleCurrentArchive returns true, the read is dropped at
        /// once. Otherwise an archive open in the active editor is closed first, and then the
        /// shared read command runs.
        /// </summary>
        private void PrepareReadDevice()
        {
            if (HandleCurrentArchive())
            {
                return;
            }

            if (IsConfigEditorActive())
            {
                CloseArchive();
            }

            try
            {
                // The command takes no parameters, so an empty argument array is passed.
                this.ServiceProxy.CommandHandler.PrepareReadDeviceCommand.Execute(new object[0]);
                // The archive protection icon is reset to UNCHANGED only after Execute returns
                // without throwing; a failed read leaves the icon as it was.
                this.EventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(ArchiveProtectionState.UNCHANGED);
            }
            catch (Exception ex)
            {
                // Failures go to the exception handler together with the read command's identifier
                // instead of reaching the caller.
                ExceptionHandler.Receive(ex, true, false,
                    CommandProxy.PrepareReadDeviceCommand);
            }
        }
        /// <summary>
        /// Gives each selected set a new value in its first child field: a fresh GUID in "N"
        /// format, which is 32 hex digits with no hyphens or braces. The cast requires that first
        /// child to be a StringField. An empty selection changes nothing.
        /// </summary>
        private void PrepareRecalculateSets(SetCategory setCategory)
        {
            foreach (UIModels.Set set in setCategory.SelectedSets)
            {
                ((StringField)set.Children[0]).Text = Guid.NewGuid().ToString("N");
            }
        }

        /// <summary>
        /// Enable rule for recalculation. It returns true only when the editor is active, the
        /// active main module is the configuration editor, a configuration is loaded, the category
        /// belongs to that configuration's BLDocument and at least one set is selected. Any
        /// exception is passed to the exception handler and counts as disabled.
        /// </summary>
        private bool CanRecalculateSets(SetCategory setCategory)
        {
            try
            {
                if (!IsConfigEditorActive())
                {
                    return false;
                }

                // The && chain short-circuits, so the null checks on setCategory and
                // _configuration run before their members are read. A category taken from another
                // document fails the BLDocument reference comparison.
                return RuntimeInfo.ActiveMainModule == "ConfigurationEditor"
                    && setCategory != null
                    && _configuration != null
                    && setCategory.BLDocument == _configuration.BLDocument
                    && setCategory.SelectedSets.Any();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }
        #endregion

        #region "Callback commands"
        
        /// <summary>
        /// Runs the shared command that shows the CPS pre-shared keys, with no arguments; an
        /// exception is reported and not rethrown.
        /// </summary>
        public void ShowCpsPreSharedKeys()
        {
            try
            {
                this.ServiceProxy.CommandHandler.ShowCpsPreSharedKeysCommand.Execute(new object[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true);
            }
        }

        #endregion

        /// <summary>
        /// Private flag that no member shown here reads or writes.
        /// </summary>
        private bool IsClosing { get; set; }

        #region Data Binding

        /// <summary>
        /// Category whose sets the editor is showing. A switch may be refused: the setter can
        /// return without assigning anything or raising PropertyChanged, so a bound control can be
        /// left showing a value the view model rejected.
        /// </summary>
        public SetCategory ActiveSetCategory
        {
            get
            {
                return this.activeSetCategory;
            }
            set
            {
                if (value != this.activeSetCategory)
                {
                    // The dirty check applies to a non-top category, or to a top category only
                    // once it has an active set. A top category with no active set has nothing to
                    // lose, so it is always left without a check.
                    if ((this.activeSetCategory != null) &&
                       ((this.activeSetCategory.IsTopSet && (this.activeSetCategory.ActiveSet != null)) || (this.activeSetCategory.IsTopSet == false)))
                    {
                        if (this.IsDirty(this.activeSetCategory))
                        {
                            // Decides whether to prompt. Moving within the same top-level
                            // category, for example between two embedded categories of one top
                            // set, does not prompt. Clearing the category to null does not prompt
                            // either. Only a move to a different top-level category asks the user.
                            bool isPromptReminder = true;
                            if (value != null)
                            {
                                var newTopCatName = ConfigEditorUtility.GetTopLevelSetCategoryName(value);
                                var activeTopCatName = ConfigEditorUtility.GetTopLevelSetCategoryName(this.activeSetCategory);

                                if (newTopCatName == activeTopCatName)
                                {
                                    isPromptReminder = false;
                                }
                            }
                            else
                            {
                                isPromptReminder = false;
                            }

                            // IsLeavingSetCancelled is called only when a prompt is needed; if it
                            // returns true the switch is abandoned and the old category stays
                            // active.
                            if (isPromptReminder && this.IsLeavingSetCancelled())
                            {
                                return;
                            }
                        }
                    }

                    // The outgoing category's sets are captured before the field is overwritten,
                    // because they can no longer be reached from the field afterwards.
                    IViewCache activesetsViewCache = null;
                    if (this.activeSetCategory != null && this.activeSetCategory.Sets is IViewCache)
                    {
                        activesetsViewCache = (this.activeSetCategory.Sets as IViewCache);
                    }

                    this.activeSetCategory = value;

                    // The old sets' view cache is closed only after the new category is assigned,
                    // and only when the sets collection implements IViewCache.
                    if (activesetsViewCache != null)
                    {
                        activesetsViewCache.Close();
                    }

                    RaisePropertyChanged("ActiveSetCategory");
                }
            }
        }

        /// <summary>
        /// Loaded configuration. Replacing it raises PropertyChanged first and only then disposes
        /// the old configuration. The old one is disposed when the new value is null or when
        /// CompareBLDocument reports that the two differ; when they match it is kept alive.
        /// </summary>
        public Configuration Configuration
        {
            get
            {
                return this._configuration;
            }
            set
            {
                if (value != this._configuration)
                {
                    // Despite its name, this local holds the previous Configuration object, not a
                    // BL document.
                    var oldBlDocument = this._configuration;
                    this._configuration = value;
                    RaisePropertyChanged("Configuration");

                    if (oldBlDocument != null)
                    {
                        if (_configuration == null ||
                            !ConfigEditorUtility.CompareBLDocument(oldBlDocument, _configuration))
                        {
                            // old bl document is different from new one, then dispose it
                            oldBlDocument.Dispose();
                        }
                    }

                    // Handlers are registered on the new configuration's top set categories only;
                    // nothing here unregisters the ones on the replaced configuration.
                    if (this._configuration != null)
                    {
                        foreach (SetCategory category in this._configuration.TopSetCategories)
                        {
                            RegisterSetsCollectionChanged(category);
                        }
                    }
                    // Search results always point into the configuration, so they are cleared on
                    // every change, including a change to null.
                    SetEditorSearchContext.ClearSearchResult();
                }
            }
        }

        /// <summary>
        /// Whether field details are shown; PropertyChanged is raised only on a real change of
        /// value.
        /// </summary>
        public bool IsShowingFields
        {
            get
            {
                return this._isShowingFields;
            }
            set
            {
                if (value != this._isShowingFields)
                {
                    this._isShowingFields = value;
                    RaisePropertyChanged("IsShowingFields");
                }
            }
        }

        /// <summary>
        /// Every read returns a new FlatSetsConvertor instance, so each binding that reads this
        /// property gets its own converter.
        /// </summary>
        public IValueConverter FlatSetConverter
        {
            get
            {
                return new FlatSetsConvertor();
            }
        }

        /// <summary>
        /// Whether the editor view is active; PropertyChanged is raised only when the value
        /// actually changes.
        /// </summary>
        public bool IsInEditor
        {
            get
            {
                return _isInEditor;
            }

            set
            {
                if (value != _isInEditor)
                {
                    _isInEditor = value;
                    RaisePropertyChanged("IsInEditor");
                }
            }
        }

        /// <summary>
        /// Sets selected in the editor. Inequality here is by reference, so assigning the same
        /// collection instance again raises nothing, and changes inside the collection are reported
        /// by the collection itself.
        /// </summary>
        public ObservableCollectionFast<UIModels.Set> SelectedSets
        {
            get
            {
                return _selectedSets;
            }

            set
            {
                if (value != _selectedSets)
                {
                    _selectedSets = value;
                    RaisePropertyChanged("SelectedSets");
                }
            }
        }

        /// <summary>
        /// Not stored on this view model: every read returns the shared instance from
        /// RFSearchSummariesContext.GetInstance(), the same one the Configuration setter clears.
        /// </summary>
        public RFSearchSummariesContext SetEditorSearchContext
        {
            get { return RFSearchSummariesContext.GetInstance(); }
        }

        /// <summary>
        /// Selected rows of the invalid and warning result lists; these plain auto properties raise
        /// no change notification.
        /// </summary>
        public InvalidResultItem SelectedInvalidResult { get; set; }

        public WarningResultItem SelectedWarningResult { get; set; }

        /// <summary>
        /// Selected sets grouped by the category that holds them, used together with
        /// SelectedNodeTypes and SelectedItemsType.
        /// </summary>
        private IDictionary<SetCategory, List<UIModels.Set>> SelectedItems {
            get;
            set;
        }

        private IList<string> SelectedNodeTypes
        {
            get;
            set;
        }

        private SelectedType SelectedItemsType {
            get; 
            set;
        }
        #endregion

        #region InteractionRequests Implementation

        #region AddMultipleSets submenu Interaction
        /// <summary>
        /// Each InteractionRequest below is raised with a dialog view model, as
        /// OnShowAddShareableSetPermissionsDialogRequested does, and the view bound to it shows the
        /// matching dialog.
        /// </summary>
        public InteractionRequest<AddMultipleSetsViewModel> ShowAddMultipleSetsDialogRequest { get; private set; }
        #endregion

        #region AddSetCopies submenu Interaction  
        public InteractionRequest<AddSetCopiesViewModel> ShowAddOneSetCopiesDialogRequest { get; private set; }
        #endregion

        #region AddSetContextMenu
        public InteractionRequest<AddSetsViewModel> ShowAddSetsDialogRequest { get; private set; }
        public InteractionRequest<AddFneSetViewModel> ShowAddFneSetDialogRequest { get; private set; }
        public InteractionRequest<AddSetWithReferViewModel> ShowAddSetWithReferDialogRequest { get; private set; }
        public InteractionRequest<AssignSetsViewModel> ShowAssignSetsDialogRequest { get; private set; }
        public InteractionRequest<ChooseSetTypeViewModel> ShowChooseSetTypeDialogRequest { get; private set; }
        #endregion

        #region Copy Command context menu interaction
        public InteractionRequest<CopySetViewModel> ShowCopySetDialogRequest { get; private set; }
        public InteractionRequest<ShowRejectSet_CopySetFrom_ViewModel> ShowRejectSetCopySetFromRequest { get; private set; }
        #endregion

        #region switcher config and document
        /// <summary>
        /// Confirmation dialogs shown before leaving a configuration or a set.
        /// </summary>
        public InteractionRequest<LeaveConfigurationConfirmationViewModel> ShowLeaveConfigurationConfirmationDialogRequest { get; private set; }
        public InteractionRequest<LeaveSetConfirmationViewModel> ShowLeaveSetConfirmationDialogRequest { get; private set; }
        #endregion

        #region Related Configurations
        public InteractionRequest<ShowRelatedConfigurationsViewModel> ShowRelatedConfigurationsDialogRequest { get; private set; }
        #endregion

        #region Related Sets
        public InteractionRequest<ShowRelatedSetsViewModel> ShowRelatedSetsDialogRequest { get; private set; }
        #endregion

        #region Saving Related
        public InteractionRequest<ShowSetReferenceViewModel> ShowSetReferenceDialogRequest { get; private set; }
        public InteractionRequest<SaveAsConfigurationViewModel> ShowSaveAsConfigurationDialogRequest { get; private set; }
        public InteractionRequest<SaveAsSetViewModel> ShowSaveAsSetDialogRequest { get; private set; }
        public InteractionRequest<SaveSetConfirmationViewModel> ShowSaveSetConfirmationDialogRequest { get; private set; }
        public InteractionRequest<SelectLanguagePacksViewModel> ShowSelectLanguagePacksDialogRequest { get; private set; }
        /// <summary>
        /// The key selection requests come in pairs: one for the full key type and one for its
        /// Partial counterpart, each using the same generic SelectKeysViewModel.
        /// </summary>
        public InteractionRequest<SelectKeysViewModel<UIModels.OTAPKey>> ShowSelectOtapKeysDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<OTAPKeyPartial>> ShowSelectOtapKeysPartialDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<PreSharedKey>> ShowSelectPreSharedKeysDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<PreSharedKeyPartial>> ShowSelectPreSharedKeysPartialDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<UIModels.PrivacyKey>> ShowSelectPrivacyKeysDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<PrivacyKeyPartial>> ShowSelectPrivacyKeysPartialDialogRequest { get; private set; }

        /// <summary>
        /// Add and edit dialogs for privacy, OTAP, RAS and symmetric keys. OTAP keys have an edit
        /// request but no add request here.
        /// </summary>
        public InteractionRequest<AddPrivacyKeyViewModel> ShowAddPrivacyKeyDialogRequest { get; private set; }
        public InteractionRequest<EditPrivacyKeyViewModel> ShowEditPrivacyKeyDialogRequest { get; private set; }
        public InteractionRequest<EditOTAPKeyViewModel> ShowEditOTAPKeyDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<UIModels.RASKey>> ShowSelectRasKeysDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<RASKeyPartial>> ShowSelectRasKeysPartialDialogRequest { get; private set; }
        public InteractionRequest<AddRASKeyViewModel> ShowAddRASKeyDialogRequest { get; private set; }
        public InteractionRequest<EditRASKeyViewModel> ShowEditRASKeyDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<UIModels.SymmetricKey>> ShowSelectSymmetricKeysDialogRequest { get; private set; }
        public InteractionRequest<SelectKeysViewModel<SymmetricKeyPartial>> ShowSelectSymmetricKeysPartialDialogRequest { get; private set; }
        public InteractionRequest<AddSymmetricKeyViewModel> ShowAddSymmetricKeyDialogRequest { get; private set; }
        public InteractionRequest<EditSymmetricKeyViewModel> ShowEditSymmetricKeyDialogRequest { get; private set; }
        #endregion

        #region SelectSet Interaction
        public InteractionRequest<SelectSetViewModel> ShowSelectSetDialogRequest { get; private set; }
        #endregion

        #region Select Configuration Interaction
        public InteractionRequest<SelectConfigurationViewModel> ShowSelectConfigurationRequest { get; private set; }
        #endregion

        #region Copy Set from Configuration Interaction
        public InteractionRequest<CopySetFromConfigurationViewModel> ShowCopySetFromConfigRequest { get; private set; }
        #endregion

        #region Select VoiceAnnoucements Interaction
        public InteractionRequest<SelectVoiceAnnouncementsViewModel> ShowSelectVoiceAnnouncementsDialogRequest { get; private set; }
        #endregion

        #region Select CA Certificates Interaction
        public InteractionRequest<SelectCACertificatesViewModel> ShowSelectCACertificatesDialogRequest { get; private set; }
        #endregion

        #region Select TrueTouch Sensor Files Interaction
        public InteractionRequest<SelectBluetoothSensorFilesViewModel> ShowSelectBluetoothSensorFilesDialogRequest { get; private set; }
        #endregion

        #region Permission

        public InteractionRequest<AddShareableSetPermissionsViewModel> ShowAddShareableSetPermissionsDialogRequest { get; private set; }

        #endregion

        #region Move Set
        public InteractionRequest<MoveSetPositionViewModel> ShowMoveSetPositionDialogRequest { get; private set; }
        #endregion
        #endregion

        #region Key View Password Interaction
        /// <summary>
        /// Dialogs to create, check and change the password that guards key views.
        /// </summary>
        public InteractionRequest<AddKeyViewPasswordViewModel> ShowAddKeyViewPasswordDialogRequest { get; private set; }
        public InteractionRequest<CheckKeyViewPasswordViewModel> ShowCheckKeyViewPasswordDialogRequest { get; private set; }
        public InteractionRequest<ChangeKeyViewPasswordViewModel> ShowChangeKeyViewPasswordDialogRequest { get; private set; }
        #endregion

        #region CommandProxies Implementation
        /// <summary>
        /// Commands bound by the views. A generic argument is the type of the command parameter the
        /// view passes, for example a SetCategory for embedded-set commands or an object array for
        /// multi-value bindings.
        /// </summary>
        public DelegateCommand<SetCategory> AddEmbeddedSetCommand { get; private set; }
        public DelegateCommand AddSetCommand { get; private set; }
        public DelegateCommand AddSetAndEditCommand { get; private set; }
        public DelegateCommand AddTopSetCommand { get; private set; }
        public DelegateCommand ClearSearchResultsCommand { get; private set; }
        public DelegateCommand CloseTopSetCommand { get; private set; }
        public DelegateCommand<SetCategory> DeleteEmbeddedSetsCommand { get; private set; }
        public DelegateCommand<object[]> DeleteEmbeddedSetsForListBoxCommand { get; private set; }
        public DelegateCommand DeleteSetsCommand { get; private set; }
        public DelegateCommand DeleteAllSetsCommand { get; private set; }
        public DelegateCommand DeleteSetFromTreeCommand { get; private set; }
        public DelegateCommand DiscardChangesCommand { get; private set; }
        public DelegateCommand<Object[]> DropTreeNodeCommand { get; private set; }
        public DelegateCommand<SetCategory> EditEmbeddedSetCommand { get; private set; }
        public DelegateCommand EditSetCommand { get; private set; }
        public DelegateCommand<object[]> EditSetColumnCommand { get; private set; }
        public DelegateCommand<IList<FieldBase>> FillDownCommand { get; private set; }
        public DelegateCommand<object[]> FilterInvalidResultCommand { get; private set; }
        public DelegateCommand FilterWarningMessageCommand { get; private set; }
        public DelegateCommand<SetEditorClosingRoutedEventArgs> HandleEditorClosingCommand { get; private set; }
        public DelegateCommand HideFieldsCommand { get; private set; }
        public DelegateCommand<SetCategory> MoveEmbeddedSetDownCommand { get; private set; }
        public DelegateCommand<SetCategory> MoveEmbeddedSetUpCommand { get; private set; }
        public DelegateCommand MoveSetDownCommand { get; private set; }
        public DelegateCommand MoveSetUpCommand { get; private set; }
        public DelegateCommand<RfGuiPath> NavigateToFieldCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareAddMultipleSetsCommand { get; private set; }
        public DelegateCommand PrepareAddSetCopiesCommand { get; private set; }
        public DelegateCommand PrepareAssignSetsCommand { get; private set; }
        public DelegateCommand PrepareCopyShareableTopSetCommand { get; private set; }
        public DelegateCommand PrepareCopySetsFromConfigurationCommand { get; private set; }
        public DelegateCommand CopySetsCommand { get; private set; }
        public DelegateCommand<SetCategory> CopyEmbeddedSetsCommand { get; private set; }
        public DelegateCommand PasteSetsCommand { get; private set; }
        public DelegateCommand<ListField> PrepareSelectSetCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareShowCopyEmbeddedSetsCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareShowEmbeddedSetRelatedSetsCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareImportEmbeddedSetFromApkCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareImportEmbeddedSetCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareShowEmbeddedSetRelatedConfigurationsCommand { get; private set; }
        public DelegateCommand PrepareShowRelatedConfigurationsCommand { get; private set; }
        public DelegateCommand PrepareShowRelatedSetsCommand { get; private set; }
        public DelegateCommand PrepareShowRelatedSetsFromTreeCommand { get; private set; }
        public DelegateCommand<object> ShowFieldHelpCommand { get; private set; }
        public DelegateCommand ShowFieldsCommand { get; private set; }
        public DelegateCommand<ActiveTreeNodeChangingEventArgs> UpdateActiveSetCategoryCommand { get; private set; }
        public DelegateCommand<TreeViewNode[]> UpdateSelectedItemsCollectionCommand { get; private set; }
        public DelegateCommand<List<TreeViewNode>> DataTreeNodeClickCommand { get; private set; }
        public DelegateCommand SearchSetEditorCommand { get; private set; }
        public DelegateCommand ShowSearchViewCommand { get; private set; }
        public DelegateCommand ShowAnalyzeResultsViewCommand { get; private set; }
        public DelegateCommand ShowCompareResultsViewCommand { get; private set; }
        public DelegateCommand ShowTasksViewCommand { get; private set; }
        public DelegateCommand ShowValidationResultsViewCommand { get; private set; }
        public DelegateCommand ShowWarningMessageViewCommand { get; private set; }
        public DelegateCommand<object[]> GridSearchCommand { get; private set; }
        public DelegateCommand<RfGuiPath> GotoFieldCommand { get; private set; }
        public DelegateCommand PrepareExportContactSetToFileCommand { get; private set; }
        public DelegateCommand PrepareImportFileToContactSetCommand { get; private set; }
        public DelegateCommand<string> ShowHelpCommand { get; private set; }
        public DelegateCommand<Object> ResetFieldValueCommand { get; private set; }
        public DelegateCommand<ObservableCollection<InvalidResultItem>> ResetFieldsInCurTopSetCommand{get;private set;}
        public DelegateCommand<ObservableCollection<InvalidResultItem>> ResetAllFieldsInConfigCommand { get; private set; }
        public DelegateCommand<Configuration> RefreshInvaildsCommand { get; private set; }
        public DelegateCommand<FieldBase> NavigateToFieldEditorCommand { get; private set; }
        public DelegateCommand<SetExportArgs> GridToFileEmbeddedCommand { get; private set; }
        public DelegateCommand<SetImportArgs> FileToGridEmbeddedCommand { get; private set; }
        public DelegateCommand<SetCategory> RecalculateEmbeddedSetCommand { get; private set; }
        public DelegateCommand PrepareAddShareableSetPermissionsCommand { get; private set; }
        public DelegateCommand<SetCategory> PrepareMoveEmbeddedSetCommand { get; private set; }
        public DelegateCommand<CheckKeyViewPasswordContext> PrepareCheckKeyViewPasswordCommand { get; private set; }

        /// <summary>
        /// Closes the open archive from the backstage. It does nothing when the editor is inactive,
        /// when no configuration or active category is loaded, or when DoHandleCurrentArchive
        /// returns true, which stops the close. Unlike PrepareReadDevice, it uses
        /// DoHandleCurrentArchive and checks that the editor is active before anything else.
        /// </summary>
        private void PrepareCloseArchive()
        {
            if (!IsConfigEditorActive())
            {
                return;
            }

            // Both checks are needed: a loaded configuration with no active category is treated as
            // nothing to close.
            if (this._configuration == null || this._configuration.ActiveSetCategory == null)
            {
                return;
            }

            if (DoHandleCurrentArchive())
            {
                return;
            }

            CloseArchive();
        }
        #endregion
    }
}
