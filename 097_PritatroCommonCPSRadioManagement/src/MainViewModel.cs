/*
 * Backs the application license table. It loads the feature list from ServiceProxy.LocalService
 * into Items on navigation and on Refresh. Save and prepare-register actions are forwarded to
 * commands on ServiceProxy.CommandHandler. The register dialog opens only when
 * ShowRegisterApplicationLicenseDialogRequestedEvent is published: the subscribed handler raises
 * an interaction request carrying a new RegisterLicenseViewModel built from the event's context.
 * Exceptions from service and command calls go to ExceptionHandler.Receive rather than
 * propagating.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.ComponentModel.Composition;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.ApplicationLicense
{
    [Export]
    public class MainViewModel : TableViewModelBase<FeatureInfo>
    {
        [ImportingConstructor]
        public MainViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            // The button's enabled state mirrors the shared handler's
            // PrepareRegisterApplicationLicenseCommand.CanExecute, and any exception there counts
            // as disabled.
            PrepareRegisterApplicationLicenseDialogCommand = new DelegateCommand(PrepareRegisterApplicationLicense, CanPrepareRegisterApplicationLicense);
            ShowRegisterApplicationLicenseDialogRequest = new InteractionRequest<RegisterLicenseViewModel>();
            EventAggregator.GetEvent<ShowRegisterApplicationLicenseDialogRequestedEvent>().Subscribe(ShowRegisterApplicationLicenseDialog);
        }

        public InteractionRequest<RegisterLicenseViewModel> ShowRegisterApplicationLicenseDialogRequest { get; private set; }
        private void ShowRegisterApplicationLicenseDialog(RegisterApplicationLicenseContext registerApplicationLicenseContext)
        {
            // A new RegisterLicenseViewModel is built for every request, so no dialog state
            // carries over between openings. Its title comes from the resource string.
            ShowRegisterApplicationLicenseDialogRequest.Raise(new RegisterLicenseViewModel(EventAggregator, ServiceProxy.CommandHandler, registerApplicationLicenseContext) { Title = Resources.RMC_Title_RegisterApplicationLicense });
        }

        public DelegateCommand PrepareRegisterApplicationLicenseDialogCommand { get; private set; }
        private bool CanPrepareRegisterApplicationLicense()
        {
            try
            {
                return ServiceProxy.CommandHandler.PrepareRegisterApplicationLicenseCommand.CanExecute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, true, null);
                // Returning false on failure keeps the command disabled instead of letting the
                // exception escape.
                return false;
            }
        }
        private void PrepareRegisterApplicationLicense()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareRegisterApplicationLicenseCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, true, null);
            }
        }

        /// <summary>
        /// Left empty, so selecting rows causes no reaction in this view model.
        /// </summary>
        protected override void OnSelectedItemsCollectionChanged()
        {
        }

        protected override void Refresh()
        {
            LoadLicenses();
        }

        protected override void SaveItem(object[] parameters)
        {
            try
            {
                // The parameters are passed unchanged. No reload follows, so Items shows the list
                // as last loaded until Refresh or navigation.
                ServiceProxy.CommandHandler.SaveApplicationLicenseCommand.Execute(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, true, null);
            }
        }

        private void LoadLicenses()
        {
            try
            {
                // Each success replaces Items with a new default view. If ListAppFeatures throws,
                // the previous Items stays.
                Items = CollectionViewSource.GetDefaultView(ServiceProxy.LocalService.ListAppFeatures());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Base navigation handling runs first, then the list is reloaded so each visit shows
            // current features.
            base.OnNavigatedTo(navigationContext);
            LoadLicenses();
        }
    }
}
