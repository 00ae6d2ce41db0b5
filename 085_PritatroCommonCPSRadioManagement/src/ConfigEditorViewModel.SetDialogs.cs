/*
 * Opens the configuration editor's modal dialogs in response to requests. Each handler builds a
 * dialog view model from the shared EventAggregator, ServiceProxy.CommandHandler and the incoming
 * context, gives it a title, and raises the matching Prism interaction request so the bound view
 * can show it. All but the assign-sets handler first return early when IsConfigEditorActive
 * reports false. The add-sets handler picks a dialog by the context's runtime type and, for most
 * kinds, sets _noNeedToShowFields before re-evaluating the add commands. Two more handlers refresh
 * validation state for the editor panel and navigate to the radio module.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Set;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.ResourceRepository;
using System.Windows.Controls;
using Infragistics.Windows.Controls;
using RFResourceRepository;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using BL.Core.Interface;
using BL.Utility;
using EntityModel;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using OTAPKey = Pritatro.CommonCPS.RadioManagement.UIModels.OTAPKey;
    using PrivacyKey = Pritatro.CommonCPS.RadioManagement.UIModels.PrivacyKey;
    using RASKey = Pritatro.CommonCPS.RadioManagement.UIModels.RASKey;
    using SymmetricKey = Pritatro.CommonCPS.RadioManagement.UIModels.SymmetricKey;

    /// <summary>
    /// Configuration Editor view model.
    /// </summary>
    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        #region Configuration Field Editor Methods
        /// <summary>
        /// Chooses one of many add dialogs by testing the runtime type of the context, so a single
        /// request path serves voice announcements, Bluetooth sensor files, CA certificates,
        /// language packs, every key kind and several set kinds.
        /// </summary>
        private void OnShowAddSetsDialogRequested(AddSetsContext addSetsContext)
        {
            // Ignores the request when the editor is not active, so no dialog opens and no command
            // state changes.
            if (!IsConfigEditorActive())
                return;

            // The first matching "is" test wins. A context class deriving from a type tested
            // earlier would take that earlier branch, so a more derived type must be tested before
            // its base.
            if (addSetsContext is AddVAContext)
            {
                // The "as" cast cannot yield null here because the "is" test just succeeded. The
                // same holds in every branch below.
                ShowSelectVoiceAnnouncementsDialogRequest.Raise(
                    new SelectVoiceAnnouncementsViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddVAContext)
                    { Title = Resources.RMC_Title_AddVAs });

                // Set in every branch except the Fne, set-with-reference and multiple-sets ones,
                // which leave the flag at its current value.
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddBSContext)
            {
                // The title is the only one in this method taken from PCRRFResources rather than
                // Resources.
                ShowSelectBluetoothSensorFilesDialogRequest.Raise(
                    new SelectBluetoothSensorFilesViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddBSContext)
                    { Title = PCRRFResources.RMC_Title_AddBSs });

                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddCACertificatesContext)
            {
                ShowSelectCACertificatesDialogRequest.Raise(
                    new SelectCACertificatesViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddCACertificatesContext)
                    { Title = Resources.RMC_Title_AddCACertificatesContext });

                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddLPContext)
            {
                ShowSelectLanguagePacksDialogRequest.Raise(
                    new SelectLanguagePacksViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddLPContext)
                    { Title = Resources.RMC_Title_AddLPs });

                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<OTAPKey>)
            {
                // Full OTAP, privacy and symmetric keys use SelectNormalKeysViewModel. Pre-shared
                // and RAS keys use SelectKeyValueKeysViewModel instead.
                ShowSelectOtapKeysDialogRequest.Raise(
                    new SelectNormalKeysViewModel<OTAPKey>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<OTAPKey>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<OTAPKeyPartial>)
            {
                // Each key kind has a separate partial type with its own interaction request.
                // OTAP, privacy and symmetric partials use SelectNormalKeysPartialViewModel.
                this.ShowSelectOtapKeysPartialDialogRequest.Raise(
                    new SelectNormalKeysPartialViewModel<OTAPKeyPartial>(this.EventAggregator, this.ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<OTAPKeyPartial>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<PreSharedKey>)
            {
                // Pre-shared keys share the key-value selection view model with RAS keys. Only the
                // type argument and the request differ.
                ShowSelectPreSharedKeysDialogRequest.Raise(
                    new SelectKeyValueKeysViewModel<PreSharedKey>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<PreSharedKey>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<PreSharedKeyPartial>)
            {
                // Pre-shared and RAS partial keys use SelectKeysPartialViewModel, not the "Normal"
                // partial variant used by the other key kinds.
                ShowSelectPreSharedKeysPartialDialogRequest.Raise(
                    new SelectKeysPartialViewModel<PreSharedKeyPartial>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<PreSharedKeyPartial>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<PrivacyKey>)
            {
                ShowSelectPrivacyKeysDialogRequest.Raise(
                    new SelectNormalKeysViewModel<PrivacyKey>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<PrivacyKey>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<PrivacyKeyPartial>)
            {
                ShowSelectPrivacyKeysPartialDialogRequest.Raise(
                    new SelectNormalKeysPartialViewModel<PrivacyKeyPartial>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<PrivacyKeyPartial>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<RASKey>)
            {
                ShowSelectRasKeysDialogRequest.Raise(
                    new SelectKeyValueKeysViewModel<RASKey>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<RASKey>)
                    { Title = Resources.RMC_Title_AddKeys });

                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<RASKeyPartial>)
            {
                ShowSelectRasKeysPartialDialogRequest.Raise(
                    new SelectKeysPartialViewModel<RASKeyPartial>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<RASKeyPartial>)
                    { Title = Resources.RMC_Title_AddKeys });

                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<SymmetricKey>)
            {
                ShowSelectSymmetricKeysDialogRequest.Raise(
                    new SelectNormalKeysViewModel<SymmetricKey>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<SymmetricKey>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddKeyContext<SymmetricKeyPartial>)
            {
                ShowSelectSymmetricKeysPartialDialogRequest.Raise(
                    new SelectNormalKeysPartialViewModel<SymmetricKeyPartial>(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddKeyContext<SymmetricKeyPartial>)
                    { Title = Resources.RMC_Title_AddKeys });
                _noNeedToShowFields = true;
            }
            else if (addSetsContext is AddFneContext)
            {
                // The Fne dialog is titled with the generic add-sets text but is raised through
                // its own request and does not set _noNeedToShowFields.
                ShowAddFneSetDialogRequest.Raise(
                    new AddFneSetViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddFneContext)
                    { Title = Resources.RMC_Title_AddSets });
            }
            else if (addSetsContext is AddSetWithReferContext)
            {
                // Adding a set with a reference does not set _noNeedToShowFields.
                ShowAddSetWithReferDialogRequest.Raise(
                    new AddSetWithReferViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddSetWithReferContext)
                    { Title = Resources.RMC_Title_AddSetWithRef });
            }
            else if (addSetsContext is AddMultipleSetsContext)
            {
                // Adding multiple sets does not set _noNeedToShowFields.
                ShowAddMultipleSetsDialogRequest.Raise(
                    new AddMultipleSetsViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext as AddMultipleSetsContext)
                    { Title = Resources.RMC_Title_AddSets });
            }
            else
            {
                // Fallback for any context that matched no earlier test, including a plain
                // AddSetsContext. A null context fails every "is" test and also lands here, passed
                // on unchanged.
                ShowAddSetsDialogRequest.Raise(
                    new AddSetsViewModel(EventAggregator, ServiceProxy.CommandHandler, addSetsContext)
                    { Title = Resources.RMC_Title_AddSets });

                _noNeedToShowFields = true;
            }

            // Runs after every branch, so buttons bound to these four commands re-query CanExecute
            // once the dialog request has been raised.
            AddSetCommand.RaiseCanExecuteChanged();
            this.AddSetAndEditCommand.RaiseCanExecuteChanged();
            this.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
            this.PrepareAddMultipleSetsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Opens the dialog for adding copies of one set, driven entirely by the given copies
        /// context.
        /// </summary>
        private void OnShowAddOneSetCopiesDialogRequested(AddSetCopiesContext addSetCopiesContext)
        {
            if (!IsConfigEditorActive())
                return;

            // The context is handed on unchanged. Any copy count or target it carries is read by
            // AddSetCopiesViewModel, not here.
            this.ShowAddOneSetCopiesDialogRequest.Raise(
                    new AddSetCopiesViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, addSetCopiesContext)
                    { Title = Resources.RMC_Title_AddCopies });
        }

        /// <summary>
        /// Unlike the other handlers here, this one has no IsConfigEditorActive check, so the
        /// assign-sets dialog is raised whatever the editor's state.
        /// </summary>
        private void OnShowAssignSetsDialogRequested(AssignSetsContext assignSetsContext)
        {
            this.ShowAssignSetsDialogRequest.Raise(
                    new AssignSetsViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, assignSetsContext)
                    { Title = Resources.RMC_Title_AssignSets });
        }

        /// <summary>
        /// Lists the configurations related to the context's subject in a dialog titled from
        /// RMC_Title_RelatedConfigurations.
        /// </summary>
        private void OnShowRelatedConfigurationsDialogRequested(ShowRelatedConfigurationsContext showRelatedConfigurationsContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowRelatedConfigurationsDialogRequest.Raise(
                    new ShowRelatedConfigurationsViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, showRelatedConfigurationsContext)
                    { Title = Resources.RMC_Title_RelatedConfigurations });
        }

        /// <summary>
        /// Lists the related sets for the context in its own dialog.
        /// </summary>
        private void OnShowRelatedSetsDialogRequested(ShowRelatedSetsContext showRelatedSetsContext)
        {
            if (!IsConfigEditorActive())
                return;

            ShowRelatedSetsDialogRequest.Raise(
                    new ShowRelatedSetsViewModel(EventAggregator, ServiceProxy.CommandHandler, showRelatedSetsContext)
                    { Title = Resources.RMC_Title_RelatedSets });
        }

        /// <summary>
        /// Shows the reference target of a field, titled with the refer-field display text.
        /// </summary>
        private void OnShowSetReferenceDialogRequested(ShowSetReferenceContext showSetReferenceContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowSetReferenceDialogRequest.Raise(
                    new ShowSetReferenceViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, showSetReferenceContext)
                    { Title = Resources.RMC_Title_ReferFieldDisplay });
        }

        /// <summary>
        /// Save-as for a whole configuration. The dialog view model receives the context and the
        /// command handler it needs to act on the result.
        /// </summary>
        private void OnShowSaveAsConfigurationDialogRequested(SaveAsConfigurationContext saveAsConfigurationContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowSaveAsConfigurationDialogRequest.Raise(
                new SaveAsConfigurationViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, saveAsConfigurationContext)
                { Title = Resources.RMC_Title_SaveAsConfiguration });
        }

        /// <summary>
        /// Save-as for a single set, parallel to the configuration variant above.
        /// </summary>
        private void OnShowSaveAsSetDialogRequested(SaveAsSetContext saveAsSetContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowSaveAsSetDialogRequest.Raise(
                new SaveAsSetViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, saveAsSetContext)
                { Title = Resources.RMC_Title_SaveAsSet });
        }

        /// <summary>
        /// Asks the user to confirm saving a set before the save goes ahead in
        /// SaveSetConfirmationViewModel.
        /// </summary>
        private void OnShowSaveSetConfirmationDialogRequested(SaveSetConfirmationContext saveSetConfirmationContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowSaveSetConfirmationDialogRequest.Raise(
                new SaveSetConfirmationViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, saveSetConfirmationContext)
                { Title = Resources.RMC_Title_SaveSet });
        }

        /// <summary>
        /// The title is the fixed text "Select Set" rather than a resource entry, so it is not
        /// localized like the others.
        /// </summary>
        private void OnShowSelectSetDialogRequested(SelectSetContext selectSetContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowSelectSetDialogRequest.Raise(
                new SelectSetViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, selectSetContext)
                { Title = "Select Set" });
        }

        /// <summary>
        /// First step of copying sets from another configuration: picking the source configuration.
        /// It shares CopySetsFromConfigurationContext with the next handler.
        /// </summary>
        private void OnShowSelectConfigurationForCopySetsDialogRequested(CopySetsFromConfigurationContext context)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowSelectConfigurationRequest.Raise(
                new SelectConfigurationViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, context)
                { Title = Resources.RMC_Title_CopySetFromConfig });

        }

        /// <summary>
        /// Second step of the copy: choosing sets from the chosen configuration. It uses the same
        /// context type and title as the previous handler but a different request and view model.
        /// </summary>
        private void OnShowSelectSetsForCopySetFromDialogRequested(CopySetsFromConfigurationContext context)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowCopySetFromConfigRequest.Raise(
                new CopySetFromConfigurationViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, context)
                { Title = Resources.RMC_Title_CopySetFromConfig });
        }

        /// <summary>
        /// Lets the user pick a concrete set type when the add request's type is not yet fixed, as
        /// the AddSetWithWeakTypeContext carries.
        /// </summary>
        private void OnShowChooseSetTypeDialogRequested(AddSetWithWeakTypeContext chooseSetTypeContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowChooseSetTypeDialogRequest.Raise(
                new ChooseSetTypeViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, chooseSetTypeContext)
                { Title = Resources.RMC_Title_ChooseSetType });

        }

        /// <summary>
        /// Copies a set and assigns it, using CopyAndAssignSetContext.
        /// </summary>
        private void OnShowCopySetDialogRequested(CopyAndAssignSetContext copySetContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowCopySetDialogRequest.Raise(
                new CopySetViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, copySetContext)
                { Title = Resources.RMC_Title_CopySet });

        }

        /// <summary>
        /// Reports sets rejected during a copy-from operation under the generic warning title.
        /// </summary>
        private void OnShowRejectedSet_CopySetFrom_Requested(ShowRejectedSet_CopySetFrom_Context showRejectSetCopySetFromContext)
        {
            if (!IsConfigEditorActive())
                return;

            this.ShowRejectSetCopySetFromRequest.Raise(
                new ShowRejectSet_CopySetFrom_ViewModel(this.EventAggregator, this.ServiceProxy.CommandHandler, showRejectSetCopySetFromContext)
                { Title = Resources.MessageBox_Title_Warning });
        }
        /// <summary>
        /// Re-runs validation only when a configuration is loaded and the requested dock panel is
        /// the editor. For any other panel, or with no configuration, it does nothing.
        /// </summary>
        private void OnUpdateValidationPaneTagRequested(DockPanelNames parameter)
        {
            if (_configuration != null && parameter == DockPanelNames.Editor)
            {
                // Recomputes the invalid-entry state for the current configuration.
                RefreshInvailds(_configuration);
            }
        }

        /// <summary>
        /// The payload is not read. Any event triggers the same navigation.
        /// </summary>
        private void OnGoToRadioViewRequested(object payload)
        {
            // Passes the module name "Radio" to the main-module navigation command.
            this.CommandProxy.NavigateToMainModuleCommand.Execute("Radio");
        }
        #endregion
    }
}
