/*
 * Backs the table of license features for one radio. On navigation it parses the RadioID parameter
 * as a GUID and loads that radio's rows, filtered by the last feature type from
 * FeatureTypeRequestedEvent, into Items through the local service. The register and restore
 * commands, and their can-execute checks, forward to the shared command handler, with restore
 * re-queried whenever the selection changes. Errors are reported and swallowed, except on save,
 * where they are rethrown.
 */
using System;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [Export]
    public class RadiosDetailsViewModel : TableViewModelBase<RadioLicenseBase>
    {
        /// <summary>
        /// Parsed from the RadioID navigation parameter; together with featureType it picks the
        /// rows LoadFeatures fetches.
        /// </summary>
        private Guid radioGUID;

        /// <summary>
        /// Last FeatureTypeRequestedEvent value, and 0 until one arrives. Updating it does not
        /// reload, so it applies on the next Refresh or navigation.
        /// </summary>
        private int featureType;

        [ImportingConstructor]
        public RadiosDetailsViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, "RL_RadiosDetailsView")
        {
            PrepareRegisterRadioLicenseDialogCommand = new DelegateCommand(PrepareRegisterRadioLicense, CanPrepareRegisterRadioLicense);
            RestoreRadioLicenseCommand = new DelegateCommand(RestoreRadioLicense, CanRestoreRadioLicense);
            
            eventAggregator.GetEvent<FeatureTypeRequestedEvent>().Subscribe(OnFeatureTypeRequested);

        }

  
        public DelegateCommand PrepareRegisterRadioLicenseDialogCommand { get; private set; }
        public DelegateCommand RestoreRadioLicenseCommand { get; private set; }

        private void PrepareRegisterRadioLicense()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareRegisterRadioLicense.Execute(null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }

        private void RestoreRadioLicense()
        {
            try
            {
                ServiceProxy.CommandHandler.RestoreRadioLicenseCommand.Execute(SelectedItems);
            }
            catch (Exception ex)
            {
                // Reported and swallowed, so the exception never reaches the command binding.
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }

        private void OnFeatureTypeRequested(int ftype)
        {
            featureType = ftype;
        }
        private bool CanPrepareRegisterRadioLicense()
        {
            try
            {
                return ServiceProxy.CommandHandler.PrepareRegisterRadioLicense.CanExecute(null);
                
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, null);
                // Any failure disables the command instead of escaping from the can-execute query.
                return false;
            }
        }

        private bool CanRestoreRadioLicense()
        {
            try
            {
                return ServiceProxy.CommandHandler.RestoreRadioLicenseCommand.CanExecute(SelectedItems);

            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false, false, null);
                return false;
            }
        }

        protected override void OnSelectedItemsCollectionChanged()
        {
            // Restore's availability depends on SelectedItems, so bound controls must re-query
            // CanRestoreRadioLicense after each selection change.
            RestoreRadioLicenseCommand.RaiseCanExecuteChanged();
        }

        protected override void Refresh()
        {
            LoadFeatures();
        }

        protected override void SaveItem(object[] parameters)
        {
            try
            {
                ServiceProxy.CommandHandler.SaveRadioLicenseCommand.Execute(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, null);
                // Rethrows after reporting, so the caller still sees the failed save.
                throw;
            }
        }

        private void LoadFeatures()
        {
            try
            {
                // If the service throws, Items keeps its previous contents.
                Items = System.Windows.Data.CollectionViewSource.GetDefaultView(ServiceProxy.LocalService.GetRadioFeatureDetailsByRadio(radioGUID, featureType));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // radioGUID must be set before LoadFeatures reads it. The Guid constructor throws
            // FormatException when RadioID is not a GUID string, and this happens before any load.
            radioGUID = new Guid(navigationContext.Parameters["RadioID"]);
            LoadFeatures();
            // SerialNumber only labels the navigation path and plays no part in the query.
            NavigationHelper.AppendInfoToNavigationPath(navigationContext.Parameters["SerialNumber"]);

            RuntimeInfo.ActiveMainView = "RL_RadiosDetailsView";
        }


    }
}
