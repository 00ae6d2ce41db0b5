/*
 * Keeps the grid's keys and selection in two observable collections that the commands read. Every
 * add, edit, delete or refresh event reloads the list through Refresh, which also empties the
 * selection. Each dialog request from the command handler wraps the event's context in a new
 * dialog view model that shares this model's event aggregator and command handler.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Exported through MEF so PreSharedKeyMainView can import it as its DataContext. Lists the
    /// stored pre-shared keys (reloaded whenever one is added, edited or deleted), hands Add, Edit
    /// and Delete on to the command handler's key commands and opens the add and edit dialogs that
    /// those commands ask for.
    /// </summary>
    [Export]
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// MEF calls this constructor and supplies the event aggregator.
        /// </summary>
        [ImportingConstructor]
        public MainViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            // Created before the subscriptions below, because the dialog handlers raise these
            // requests.
            ShowAddPreSharedKeyDialogRequest = new InteractionRequest<AddPreSharedKeyViewModel>();
            ShowEditPreSharedKeyDialogRequest = new InteractionRequest<EditPreSharedKeyViewModel>();
            AddCommand = new DelegateCommand(Add, () => ServiceProxy.CommandHandler.PrepareAddKeyCommand.CanExecute(MatrixKeyType.PreSharedKey));
            // Exactly one key, because Edit passes SelectedKeys.Single(), which throws on zero or
            // several.
            EditCommand = new DelegateCommand(Edit, () => SelectedKeys.Count == 1);
            DeleteCommand = new DelegateCommand(Delete, () => ServiceProxy.CommandHandler.DeleteKeysCommand.CanExecute(SelectedKeys));
            // Edit and Delete depend on the selection, so each change makes the view query their
            // CanExecute again; Add does not depend on it.
            SelectedKeys.CollectionChanged += (sender, e) =>
            {
                EditCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
            };

            // With no thread option, these handlers run on the publisher's thread, as Prism does
            // by default.
            eventAggregator.GetEvent<ShowAddPreSharedKeyDialogRequestedEvent>().Subscribe(OnShowAddPreSharedKeyDialogRequested);
            eventAggregator.GetEvent<ShowEditPreSharedKeyDialogRequestedEvent>().Subscribe(OnShowEditPreSharedKeyDialogRequested);
            // Keys deleted by the batch job are reported from its worker thread.
            eventAggregator.GetEvent<AddedPreSharedKeyEvent>().Subscribe(OnKeyChanged, ThreadOption.UIThread);
            // Added, edited and deleted keys all go to OnKeyChanged, which ignores the key's Guid
            // and reloads the whole list.
            eventAggregator.GetEvent<EditedPreSharedKeyEvent>().Subscribe(OnKeyChanged, ThreadOption.UIThread);
            eventAggregator.GetEvent<DeletedPreSharedKeyEvent>().Subscribe(OnKeyChanged, ThreadOption.UIThread);
            eventAggregator.GetEvent<RequestedPreSharedKeysRefreshEvent>().Subscribe(OnRefreshRequested, ThreadOption.UIThread);
            // Filled once here, so the view has keys before any event arrives.
            Refresh();
        }

        /// <summary>
        /// Getter-only, so the view keeps binding to the same instance, which Refresh clears and
        /// refills instead of replacing.
        /// </summary>
        public ObservableCollection<UIModels.PreSharedKey> PreSharedKeys { get; } = new ObservableCollection<UIModels.PreSharedKey>();

        /// <summary>
        /// The keys selected in the grid: Edit works on one, Delete on all of them.
        /// </summary>
        public ObservableCollection<UIModels.PreSharedKey> SelectedKeys { get; } = new ObservableCollection<UIModels.PreSharedKey>();

        public DelegateCommand AddCommand { get; }

        public DelegateCommand EditCommand { get; }

        public DelegateCommand DeleteCommand { get; }

        public InteractionRequest<AddPreSharedKeyViewModel> ShowAddPreSharedKeyDialogRequest { get; }

        public InteractionRequest<EditPreSharedKeyViewModel> ShowEditPreSharedKeyDialogRequest { get; }

        /// <summary>
        /// An exception from the command is handed to ExceptionHandler and does not leave the
        /// command.
        /// </summary>
        private void Add()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareAddKeyCommand.Execute(MatrixKeyType.PreSharedKey);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        private void Edit()
        {
            try
            {
                // Should Execute run without exactly one selected key, Single throws and the catch
                // below reports it.
                ServiceProxy.CommandHandler.PrepareEditKeyCommand.Execute(MatrixKeyType.PreSharedKey, SelectedKeys.Single());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        private void Delete()
        {
            try
            {
                // ToList hands the command a copy, so clearing SelectedKeys in a later Refresh
                // leaves the list it received unchanged.
                ServiceProxy.CommandHandler.DeleteKeysCommand.Execute(SelectedKeys.ToList());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        private void OnShowAddPreSharedKeyDialogRequested(AddPreSharedKeyContext context)
        {
            // Title is set by the initializer after the dialog view model's constructor has run.
            ShowAddPreSharedKeyDialogRequest.Raise(new AddPreSharedKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            { Title = Resources.RMC_Title_Add });
        }

        private void OnShowEditPreSharedKeyDialogRequested(EditPreSharedKeyContext context)
        {
            ShowEditPreSharedKeyDialogRequest.Raise(new EditPreSharedKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            { Title = Resources.Edit_PreShared_Key });
        }

        private void OnKeyChanged(Guid keyUuid)
        {
            Refresh();
        }

        private void OnRefreshRequested(object payload)
        {
            Refresh();
        }

        /// <summary>
        /// Reloads the list from the key store; the selection is cleared.
        /// </summary>
        private void Refresh()
        {
            try
            {
                // The whole result is built first, so a failing load throws before either
                // collection is cleared and the old list stays shown. OfType drops any converted
                // key that is not a PreSharedKey.
                var keys = ServiceContainer.Instance.PreSharedKeyService.ListMatrixKeys(MatrixKeyType.PreSharedKey)
                    .Select(key => key.ToUiModel()).OfType<UIModels.PreSharedKey>().ToList();
                // The selection is emptied before the list, so no key stays selected once it is
                // gone from the grid.
                SelectedKeys.Clear();
                PreSharedKeys.Clear();
                // Added one at a time, so each key raises its own CollectionChanged.
                foreach (var key in keys)
                {
                    PreSharedKeys.Add(key);
                }
            }
            catch (Exception ex)
            {
                // On failure the error is reported and the collections keep what they held before.
                ExceptionHandler.Receive(ex);
            }
        }
    }
}
