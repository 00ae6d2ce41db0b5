/*
 * Sets up the configuration editor's view model when it is created. MEF passes in the event
 * aggregator and region manager, and the constructor then builds, in this order, the selected-set
 * collection, the dialog interaction requests, the commands and the event subscriptions. Views
 * bind to the commands, which run handler and predicate methods of this class; some of those
 * commands are stored as properties on CommandProxy instead of on the view model. Events published
 * through the aggregator reach the On... handlers. Those handlers are subscribed last, so the
 * collection, requests and commands already exist when the first event can arrive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Events.CPS;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Set;
using Key = Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor {
    [Export]
    public partial class ConfigEditorViewModel : ContainerViewModelBase<Object> {
        #region Construction
        /// <summary>
        /// MEF calls this constructor because of ImportingConstructor and resolves both parameters
        /// from its container. The base constructor receives them together with the fixed
        /// "ConfigurationEditor" string. The subscriptions at the end read EventAggregator, which
        /// relies on the base call having run first.
        /// </summary>
        [ImportingConstructor]
        public ConfigEditorViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
            : base(eventAggregator, regionManager, "ConfigurationEditor") {
            // The collection and its handler are set up before anything else, so any change made
            // from the start, including by a command or event handler, raises
            // selectedSets_CollectionChanged. If a new collection were later assigned to
            // _selectedSets, it would have no handler until this one was attached again.
            _selectedSets = new ObservableCollectionFast<UIModels.Set>();
            _selectedSets.CollectionChanged += selectedSets_CollectionChanged;

            // Each InteractionRequest is typed by the view model of the dialog it carries, and
            // raising it passes that view model to the view trigger bound to the request. All of
            // them are created before the event subscriptions below, so they exist before any
            // subscribed handler can run.
            ShowAddMultipleSetsDialogRequest = new InteractionRequest<AddMultipleSetsViewModel>();
            ShowAddOneSetCopiesDialogRequest = new InteractionRequest<AddSetCopiesViewModel>();
            ShowAddSetsDialogRequest = new InteractionRequest<AddSetsViewModel>();
            ShowAddFneSetDialogRequest = new InteractionRequest<AddFneSetViewModel>();
            ShowAddSetWithReferDialogRequest = new InteractionRequest<AddSetWithReferViewModel>();
            ShowAssignSetsDialogRequest = new InteractionRequest<AssignSetsViewModel>();
            ShowChooseSetTypeDialogRequest = new InteractionRequest<ChooseSetTypeViewModel>();
            ShowCopySetDialogRequest = new InteractionRequest<CopySetViewModel>();
            ShowLeaveConfigurationConfirmationDialogRequest = new InteractionRequest<LeaveConfigurationConfirmationViewModel>();
            ShowLeaveSetConfirmationDialogRequest = new InteractionRequest<LeaveSetConfirmationViewModel>();
            ShowRelatedConfigurationsDialogRequest = new InteractionRequest<ShowRelatedConfigurationsViewModel>();
            ShowRelatedSetsDialogRequest = new InteractionRequest<ShowRelatedSetsViewModel>();
            ShowSetReferenceDialogRequest = new InteractionRequest<ShowSetReferenceViewModel>();
            ShowSaveAsConfigurationDialogRequest = new InteractionRequest<SaveAsConfigurationViewModel>();
            ShowSaveAsSetDialogRequest = new InteractionRequest<SaveAsSetViewModel>();
            ShowSaveSetConfirmationDialogRequest = new InteractionRequest<SaveSetConfirmationViewModel>();
            ShowSelectLanguagePacksDialogRequest = new InteractionRequest<SelectLanguagePacksViewModel>();
            // Key selection dialogs come in pairs for each key kind. One uses the full key model
            // from UIModels and the other uses the Partial model under the Key alias. Both share
            // SelectKeysViewModel but with different type arguments, so they are distinct request
            // types and can't be swapped for each other.
            ShowSelectOtapKeysDialogRequest = new InteractionRequest<SelectKeysViewModel<UIModels.OTAPKey>>();
            ShowSelectOtapKeysPartialDialogRequest = new InteractionRequest<SelectKeysViewModel<Key.OTAPKeyPartial>>();
            ShowSelectPrivacyKeysDialogRequest = new InteractionRequest<SelectKeysViewModel<UIModels.PrivacyKey>>();
            ShowSelectPrivacyKeysPartialDialogRequest = new InteractionRequest<SelectKeysViewModel<Key.PrivacyKeyPartial>>();
            // Privacy, RAS and symmetric keys get both an add and an edit dialog here, while OTAP
            // keys get only an edit dialog.
            ShowAddPrivacyKeyDialogRequest = new InteractionRequest<PrivacyKey.AddPrivacyKeyViewModel>();
            ShowEditPrivacyKeyDialogRequest = new InteractionRequest<PrivacyKey.EditPrivacyKeyViewModel>();
            ShowEditOTAPKeyDialogRequest = new InteractionRequest<OTAPKey.EditOTAPKeyViewModel>();
            ShowSelectRasKeysDialogRequest = new InteractionRequest<SelectKeysViewModel<UIModels.RASKey>>();
            ShowSelectRasKeysPartialDialogRequest = new InteractionRequest<SelectKeysViewModel<Key.RASKeyPartial>>();
            ShowAddRASKeyDialogRequest = new InteractionRequest<RASKey.AddRASKeyViewModel>();
            ShowEditRASKeyDialogRequest = new InteractionRequest<RASKey.EditRASKeyViewModel>();
            ShowSelectSymmetricKeysDialogRequest = new InteractionRequest<SelectKeysViewModel<UIModels.SymmetricKey>>();
            ShowSelectSymmetricKeysPartialDialogRequest = new InteractionRequest<SelectKeysViewModel<Key.SymmetricKeyPartial>>();
            ShowAddSymmetricKeyDialogRequest = new InteractionRequest<SymmetricKey.AddSymmetricKeyViewModel>();
            ShowEditSymmetricKeyDialogRequest = new InteractionRequest<SymmetricKey.EditSymmetricKeyViewModel>();
            ShowSelectSetDialogRequest = new InteractionRequest<SelectSetViewModel>();
            ShowSelectPreSharedKeysDialogRequest = new InteractionRequest<SelectKeysViewModel<PreSharedKey>>();
            ShowSelectPreSharedKeysPartialDialogRequest = new InteractionRequest<SelectKeysViewModel<Key.PreSharedKeyPartial>>();
            ShowSelectConfigurationRequest = new InteractionRequest<SelectConfigurationViewModel>();
            ShowCopySetFromConfigRequest = new InteractionRequest<CopySetFromConfigurationViewModel>();
            ShowSelectVoiceAnnouncementsDialogRequest = new InteractionRequest<SelectVoiceAnnouncementsViewModel>();
            ShowRejectSetCopySetFromRequest = new InteractionRequest<ShowRejectSet_CopySetFrom_ViewModel>();
            ShowSelectCACertificatesDialogRequest = new InteractionRequest<SelectCACertificatesViewModel>();
            ShowSelectBluetoothSensorFilesDialogRequest = new InteractionRequest<SelectBluetoothSensorFilesViewModel>();
            ShowAddShareableSetPermissionsDialogRequest = new InteractionRequest<Set.AddShareableSetPermissionsViewModel>();
            ShowMoveSetPositionDialogRequest = new InteractionRequest<MoveSetPositionViewModel>();
            ShowAddKeyViewPasswordDialogRequest = new InteractionRequest<AddKeyViewPasswordViewModel>();
            ShowCheckKeyViewPasswordDialogRequest = new InteractionRequest<CheckKeyViewPasswordViewModel>();
            ShowChangeKeyViewPasswordDialogRequest = new InteractionRequest<ChangeKeyViewPasswordViewModel>();

            // These four commands, and the archive and device commands further down, are stored on
            // CommandProxy, so anything bound through CommandProxy ends up running this instance's
            // methods. ShowCpsPreSharedKeysCommand has no predicate, and Prism's DelegateCommand
            // treats a missing predicate as always executable.
            CommandProxy.PrepareSaveAsSetInConfigurationCommand = new DelegateCommand(PrepareSaveAsSetInConfiguration, CanPrepareSaveAsSetInConfiguration);
            CommandProxy.PrepareSpellCheckCommand = new DelegateCommand(PrepareSpellCheck, CanPrepareSpellCheck);
            CommandProxy.SaveConfigurationCommand = new DelegateCommand(SaveConfiguration, CanSaveConfiguration);
            CommandProxy.ShowCpsPreSharedKeysCommand = new DelegateCommand(ShowCpsPreSharedKeys);

            // DelegateCommand<SetCategory> casts the command parameter to SetCategory and hands it
            // to both the action and its Can... predicate. As a result, the embedded-set commands
            // act on, and are enabled for, whichever category the binding supplies.
            AddEmbeddedSetCommand = new DelegateCommand<SetCategory>(AddEmbeddedSet, CanAddEmbeddedSet);
            AddSetCommand = new DelegateCommand(AddSet, CanAddSet);
            // Both add commands share CanAddSet, so they are enabled and disabled together, and
            // changing that rule affects both.
            AddSetAndEditCommand = new DelegateCommand(AddSetAndEdit, CanAddSet);
            AddTopSetCommand = new DelegateCommand(AddTopSet, CanAddTopSet);
            ClearSearchResultsCommand = new DelegateCommand(ClearSearchResults);
            CloseTopSetCommand = new DelegateCommand(CloseTopSet, CanCloseTopSet);
            DeleteEmbeddedSetsCommand = new DelegateCommand<SetCategory>(DeleteEmbeddedSets, CanDeleteEmbeddedSets);
            // Unlike DeleteEmbeddedSetsCommand, this list-box variant takes an object array, so
            // its binding has to supply an array. Prism casts the parameter to the type argument,
            // and a non-null value of another type fails that cast.
            DeleteEmbeddedSetsForListBoxCommand = new DelegateCommand<object[]>(DeleteEmbeddedSetsForListBox, CanDeleteEmbeddedSetsForListBox);
            DeleteSetsCommand = new DelegateCommand(DeleteSets, CanDeleteSets);
            DeleteAllSetsCommand = new DelegateCommand(DeleteAllSets, CanDeleteAllSets);
            DeleteSetFromTreeCommand = new DelegateCommand(DeleteSetFromTree, CanDeleteSetFromTree);
            DiscardChangesCommand = new DelegateCommand(DiscardChanges, CanDiscardChanges);
            DropTreeNodeCommand = new DelegateCommand<Object[]>(DropTreeNode, CanDropTreeNode);
            EditEmbeddedSetCommand = new DelegateCommand<SetCategory>(EditEmbeddedSet, CanEditEmbeddedSet);
            EditSetCommand = new DelegateCommand(EditSet, CanEditSet);
            // No predicate is given here, so EditSetColumnCommand can always execute, like
            // FilterInvalidResultCommand and FilterWarningMessageCommand below. Any check on its
            // input has to live inside the handler itself.
            EditSetColumnCommand = new DelegateCommand<Object[]>(EditSetColumn);
            FillDownCommand = new DelegateCommand<IList<FieldBase>>(FillDown, CanFillDown);
            FilterInvalidResultCommand = new DelegateCommand<Object[]>(FilterInvalidResult);
            FilterWarningMessageCommand = new DelegateCommand(FilterWarningMessage);
            HandleEditorClosingCommand = new DelegateCommand<SetEditorClosingRoutedEventArgs>(HandleEditorClosing);
            MoveEmbeddedSetDownCommand = new DelegateCommand<SetCategory>(MoveEmbeddedSetDown, CanMoveEmbeddedSetDown);
            MoveEmbeddedSetUpCommand = new DelegateCommand<SetCategory>(MoveEmbeddedSetUp, CanMoveEmbeddedSetUp);
            MoveSetDownCommand = new DelegateCommand(MoveSetDown, CanMoveSetDown);
            MoveSetUpCommand = new DelegateCommand(MoveSetUp, CanMoveSetUp);
            // NavigateToFieldCommand and GotoFieldCommand further down both take an RfGuiPath but
            // run different methods, NavigateToField and GotoField, so they are not
            // interchangeable.
            NavigateToFieldCommand = new DelegateCommand<RfGuiPath>(NavigateToField);
            HideFieldsCommand = new DelegateCommand(HideFields);
            PrepareAddMultipleSetsCommand = new DelegateCommand<SetCategory>(PrepareAddMultipleSets, CanPrepareAddMultipleSets);
            // Command property names don't always match the methods they run.
            // PrepareAddSetCopiesCommand runs PrepareAddOneSetCopies, and
            // PrepareShowCopyEmbeddedSetsCommand runs PrepareAddOneEmbeddedSetCopies, so trace
            // behaviour by method name.
            PrepareAddSetCopiesCommand = new DelegateCommand(PrepareAddOneSetCopies, CanPrepareAddOneSetCopies);
            PrepareAssignSetsCommand = new DelegateCommand(PrepareAssignSets, CanPrepareAssignSets);
            PrepareCopyShareableTopSetCommand = new DelegateCommand(PrepareCopyShareableTopSet, CanPrepareCopyShareableTopSet);
            PrepareCopySetsFromConfigurationCommand = new DelegateCommand(PrepareCopySetsFromConfiguration, CanPrepareCopySetsFromConfiguration);
            CopySetsCommand = new DelegateCommand(CopySets, CanCopySets);
            CopyEmbeddedSetsCommand = new DelegateCommand<SetCategory>(CopyEmbeddedSets, CanCopyEmbeddedSets);
            PasteSetsCommand = new DelegateCommand(PasteSets, CanPasteSets);
            PrepareShowCopyEmbeddedSetsCommand = new DelegateCommand<SetCategory>(PrepareAddOneEmbeddedSetCopies, CanPrepareAddOneEmbeddedSetCopies);
            PrepareSelectSetCommand = new DelegateCommand<ListField>(PrepareSelectSet, CanPrepareSelectSet);
            PrepareShowRelatedConfigurationsCommand = new DelegateCommand(PrepareShowRelatedConfigurations, CanPrepareShowRelatedConfigurations);
            PrepareShowEmbeddedSetRelatedConfigurationsCommand = new DelegateCommand<SetCategory>(PrepareShowEmbeddedSetsRelatedConfigurations, CanPrepareShowEmbeddedSetsRelatedConfigurations);
            PrepareShowEmbeddedSetRelatedSetsCommand = new DelegateCommand<SetCategory>(PrepareShowEmbeddedSetsRelatedSets, CanPrepareShowEmbeddedSetsRelatedSets);
            PrepareShowRelatedSetsCommand = new DelegateCommand(PrepareShowRelatedSets, CanPrepareShowRelatedSets);
            PrepareShowRelatedSetsFromTreeCommand = new DelegateCommand(PrepareShowRelatedSetsFromTree, CanPrepareShowRelatedSetsFromTree);
            ShowFieldsCommand = new DelegateCommand(ShowFields);
            // The lambda doesn't run the update directly; it hands it to ExecuteWithFlagRaised
            // together with _isHandlingNodeClick passed by out. An out argument must be assigned
            // inside that method before it returns, so the field afterwards holds whatever
            // ExecuteWithFlagRaised leaves there. The data-tree click command two lines below
            // passes the same field, so the two handlers share one flag.
            UpdateActiveSetCategoryCommand = new DelegateCommand<ActiveTreeNodeChangingEventArgs>(args => ExecuteWithFlagRaised(out _isHandlingNodeClick, () => UpdateActiveSetCategory_OnActiveNodeChanging(args)));
            UpdateSelectedItemsCollectionCommand = new DelegateCommand<TreeViewNode[]>(UpdateSelectedItemsCollection);
            DataTreeNodeClickCommand = new DelegateCommand<List<TreeViewNode>>(args => ExecuteWithFlagRaised(out _isHandlingNodeClick, () => UpdateActiveSetOrSetCategory_OnDataTreeNodeClick(args)));

            // SearchSetEditorCommand runs the method SeachSetEditor, spelled as it stands. This
            // group of view commands has no predicates, so all of them are always executable.
            SearchSetEditorCommand = new DelegateCommand(SeachSetEditor);
            ShowSearchViewCommand = new DelegateCommand(ShowSearchView);
            ShowAnalyzeResultsViewCommand = new DelegateCommand(ShowAnalyzeResultsView);
            ShowCompareResultsViewCommand = new DelegateCommand(ShowCompareResultsView);
            ShowTasksViewCommand = new DelegateCommand(ShowTasksView);
            ShowValidationResultsViewCommand = new DelegateCommand(ShowValidationResultsView);
            ShowWarningMessageViewCommand = new DelegateCommand(ShowWarningMessagesView);

            // GridSearchCommand needs an object array from its binding, while ShowFieldHelpCommand
            // takes any Object, so its handler gets the parameter with no narrowing cast.
            GridSearchCommand = new DelegateCommand<object[]>(GridSearch);
            ShowFieldHelpCommand = new DelegateCommand<Object>(ShowFieldHelp);
            GotoFieldCommand = new DelegateCommand<RfGuiPath>(GotoField);
            ShowHelpCommand = new DelegateCommand<String>(ShowHelpView);

            ResetFieldValueCommand = new DelegateCommand<Object>(ResetFieldValue);
            // Both reset commands pass the same ObservableCollection of InvalidResultItem to their
            // predicate and their action, so whether they are enabled depends on the list the view
            // supplies. ResetFieldValueCommand above has no predicate at all.
            ResetFieldsInCurTopSetCommand = new DelegateCommand<ObservableCollection<InvalidResultItem>>(ResetFieldsInCurTopSet, CanResetFieldsInCurTopSet);
            ResetAllFieldsInConfigCommand = new DelegateCommand<ObservableCollection<InvalidResultItem>>(ResetAllFieldsInConfiguration, CanResetAllFieldsInConfiguration);
            // RefreshInvaildsCommand takes the Configuration as its parameter and has no
            // predicate; its name is used as it stands.
            RefreshInvaildsCommand = new DelegateCommand<Configuration>(RefreshInvailds);

            // CanNavigateToFieldEditor receives the same FieldBase the action gets, so whether
            // navigation to the editor is offered is decided field by field.
            NavigateToFieldEditorCommand = new DelegateCommand<FieldBase>(NavigateToFieldEditor,CanNavigateToFieldEditor);

            // Export and import of embedded sets take argument objects from the SetsImportExport
            // controls namespace instead of a SetCategory. Each command has its own predicate over
            // that argument.
            GridToFileEmbeddedCommand = new DelegateCommand<SetExportArgs>(GridToFileEmbedded, CanGridToFileEmbedded);
            FileToGridEmbeddedCommand = new DelegateCommand<SetImportArgs>(FileToGridEmbedded, CanFileToGridEmbedded);

            // RecalculateEmbeddedSetCommand runs PrepareRecalculateSets and is gated by
            // CanRecalculateSets on the category passed in.
            RecalculateEmbeddedSetCommand = new DelegateCommand<SetCategory>(PrepareRecalculateSets, CanRecalculateSets);
            
            // The contact-set export and import commands run PrepareExportPCRContactSet and
            // PrepareImportPCRContactSet, so the command and method names differ.
            PrepareExportContactSetToFileCommand = new DelegateCommand(PrepareExportPCRContactSet, CanPrepareExportPCRContactSet);
            PrepareImportFileToContactSetCommand = new DelegateCommand(PrepareImportPCRContactSet, CanPrepareImportPCRContactSet);

            PrepareAddShareableSetPermissionsCommand = new DelegateCommand(PrepareAddShareableSetPermissions, CanPrepareAddShareableSetPermissions);
            // The predicate for PrepareMoveEmbeddedSetCommand is CanPrepareEmbeddedMoveSet, with
            // the word order as it stands.
            PrepareMoveEmbeddedSetCommand = new DelegateCommand<SetCategory>(PrepareMoveEmbeddedSet, CanPrepareEmbeddedMoveSet);
            // From here the archive and device commands go onto CommandProxy again.
            // PrepareOpenArchive, OpenArchive and PrepareReadDevice have no predicate and are
            // always executable, and OpenArchiveCommand takes a String parameter.
            CommandProxy.PrepareCloseArchiveCommand = new DelegateCommand(PrepareCloseArchive, CanCloseArchive);
            CommandProxy.SaveArchiveCommand = new DelegateCommand(SaveArchive, CanSaveArchive);
            CommandProxy.PrepareSaveAsArchiveCommand = new DelegateCommand(PrepareSaveAsArchive, CanPrepareSaveAsArchive);
            CommandProxy.PrepareOpenArchiveCommand = new DelegateCommand(PrepareOpenArchive);
            CommandProxy.OpenArchiveCommand = new DelegateCommand<String>(OpenArchive);
            CommandProxy.PrepareReportsCommand = new DelegateCommand(PrepareReports, CanPrepareReports);
            CommandProxy.PrepareReadDeviceCommand = new DelegateCommand(PrepareReadDevice);
            CommandProxy.WriteDeviceCommand = new DelegateCommand(WriteDevice, CanWriteDevice);
            CommandProxy.PrepareCloneDeviceCommand = new DelegateCommand(PrepareCloneDevice, CanPrepareCloneDevice);
            CommandProxy.PrepareCloneExpressCommand = new DelegateCommand(PrepareCloneExpress, CanPrepareCloneExpress);
            // Unlike its neighbours, PrepareCheckKeyViewPasswordCommand is a property of this view
            // model, not of CommandProxy. Both its action and its predicate receive the
            // CheckKeyViewPasswordContext.
            PrepareCheckKeyViewPasswordCommand = new DelegateCommand<CheckKeyViewPasswordContext>(PrepareCheckKeyViewPassword, CanPrepareCheckKeyViewPassword);
            // ShowProtectArchiveCommand runs PrepareProtectArchive, gated by CanProtectArchive, so
            // the command and method names differ.
            CommandProxy.ShowProtectArchiveCommand = new DelegateCommand(PrepareProtectArchive, CanProtectArchive);

            // Subscribe with just a handler uses Prism's defaults: the handler runs synchronously
            // on the publisher's thread, and the aggregator holds it by a weak reference. These
            // subscriptions therefore don't keep this view model alive on their own. They come
            // after all requests and commands are built, so a handler called by a later publish
            // finds those already assigned.
            EventAggregator.GetEvent<ActiveMainModuleChangingEvent>().Subscribe(OnActiveMainModuleChanging);
            EventAggregator.GetEvent<GoToInvalidItemRequestedEvent>().Subscribe(OnGoToInvalidItemRequested);
            EventAggregator.GetEvent<GoToSetFieldRequestedEvent>().Subscribe(OnGoToSetFieldRequested);
            EventAggregator.GetEvent<ReloadConfigurationRequestedEvent>().Subscribe(OnReloadConfigurationRequested);
            EventAggregator.GetEvent<ShowAddSetsDialogRequestedEvent>().Subscribe(OnShowAddSetsDialogRequested);
            EventAggregator.GetEvent<ShowAddPrivacyKeyDialogRequestedEvent>().Subscribe(OnShowAddPrivacyKeyDialogRequested);
            EventAggregator.GetEvent<ShowEditPrivacyKeyDialogRequestedEvent>().Subscribe(OnShowEditPrivacyKeyDialogRequested);
            EventAggregator.GetEvent<ShowAddRASKeyDialogRequestedEvent>().Subscribe(OnShowAddRASKeyDialogRequested);
            EventAggregator.GetEvent<ShowEditRASKeyDialogRequestedEvent>().Subscribe(OnShowEditRASKeyDialogRequested);
            EventAggregator.GetEvent<ShowAddSymmetricKeyDialogRequestedEvent>().Subscribe(OnShowAddSymmetricKeyDialogRequested);
            EventAggregator.GetEvent<ShowEditSymmetricKeyDialogRequestedEvent>().Subscribe(OnShowEditSymmetricKeyDialogRequested);
            EventAggregator.GetEvent<ShowEditOTAPKeyDialogRequestedEvent>().Subscribe(OnShowEditOTAPKeyDialogRequested);
            EventAggregator.GetEvent<ShowAddOneSetCopiesDialogRequestedEvent>().Subscribe(OnShowAddOneSetCopiesDialogRequested);
            EventAggregator.GetEvent<ShowAssignSetsDialogRequestedEvent>().Subscribe(OnShowAssignSetsDialogRequested);
            EventAggregator.GetEvent<ShowChooseSetTypeDialogRequestedEvent>().Subscribe(OnShowChooseSetTypeDialogRequested);
            // Handler names mostly mirror their events, but
            // ShowCopyAndAssignSetDialogRequestedEvent is handled here by
            // OnShowCopySetDialogRequested.
            EventAggregator.GetEvent<ShowCopyAndAssignSetDialogRequestedEvent>().Subscribe(OnShowCopySetDialogRequested);
            EventAggregator.GetEvent<ShowSaveAsConfigurationDialogRequestedEvent>().Subscribe(OnShowSaveAsConfigurationDialogRequested);
            EventAggregator.GetEvent<ShowSaveAsSetDialogRequestedEvent>().Subscribe(OnShowSaveAsSetDialogRequested);
            EventAggregator.GetEvent<ShowSaveSetConfirmationDialogRequestedEvent>().Subscribe(OnShowSaveSetConfirmationDialogRequested);
            EventAggregator.GetEvent<ShowSelectSetDialogRequestedEvent>().Subscribe(OnShowSelectSetDialogRequested);
            EventAggregator.GetEvent<ShowSelectConfigurationForCopySetsFromDialogRequestEvent>().Subscribe(OnShowSelectConfigurationForCopySetsDialogRequested);
            EventAggregator.GetEvent<ShowSelectSetsForCopySetsFromDialogRequestEvent>().Subscribe(OnShowSelectSetsForCopySetFromDialogRequested);
            EventAggregator.GetEvent<ShowRelatedConfigurationsDialogRequestedEvent>().Subscribe(OnShowRelatedConfigurationsDialogRequested);
            EventAggregator.GetEvent<ShowRelatedSetsDialogRequestedEvent>().Subscribe(OnShowRelatedSetsDialogRequested);
            EventAggregator.GetEvent<ShowSetReferenceDialogRequestedEvent>().Subscribe(OnShowSetReferenceDialogRequested);

            EventAggregator.GetEvent<UpdateValidationPaneTagRequestedEvent>().Subscribe(OnUpdateValidationPaneTagRequested);
            EventAggregator.GetEvent<ShowRejectedSet_CopySetFrom_RequestEvent>().Subscribe(OnShowRejectedSet_CopySetFrom_Requested);

            EventAggregator.GetEvent<ShowConfigurationEditorRequestedEvent>().Subscribe(OnShowConfigurationEditorRequested);
            EventAggregator.GetEvent<GoToRadioViewRequestedEvent>().Subscribe(OnGoToRadioViewRequested);
            EventAggregator.GetEvent<ActiveDataContextChangedEvent>().Subscribe(OnActiveDataContextChanged);

            // ForceUpdatePathSectionsRequestedEvent is handled by OnForceConfigurationRequested,
            // with both names used as they stand.
            EventAggregator.GetEvent<ForceUpdatePathSectionsRequestedEvent>().Subscribe(OnForceConfigurationRequested);
            EventAggregator.GetEvent<ShowAddShareableSetPermissionsDialogRequestedEvent>().Subscribe(OnShowAddShareableSetPermissionsDialogRequested);
            EventAggregator.GetEvent<ShowMoveSetPositionDialogRequestedEvent>().Subscribe(OnShowMoveSetPositionDialogRequested);
            EventAggregator.GetEvent<ShowAddKeyViewPasswordDialogRequestedEvent>().Subscribe(OnShowAddKeyViewPasswordDialogRequestedEvent);
            EventAggregator.GetEvent<ShowCheckKeyViewPasswordDialogRequestedEvent>().Subscribe(OnShowCheckKeyViewPasswordDialogRequested);
            EventAggregator.GetEvent<ShowChangeKeyViewPasswordDialogRequestedEvent>().Subscribe(OnShowChangeKeyViewPasswordDialogRequestedEvent);
            // OnLimitedSetRefreshRequestedEvent keeps the Event suffix in its handler name, like
            // the key view password handlers just above. A new subscription added here still runs
            // after all the state built earlier in the constructor.
            EventAggregator.GetEvent<LimitedSetRefreshRequestedEvent>().Subscribe(OnLimitedSetRefreshRequestedEvent);
        }
        #endregion
    }
}
