/*
 * Backs the feature details table for one group and feature. On navigation it reads GroupID and
 * FeatureID from the parameters and loads the matching radio license rows into Items through the
 * local service. The feature type arrives separately, through FeatureTypeRequestedEvent, and is
 * kept for later loads; the same event also re-applies the ASTRO and TELTERA panel visibility. The
 * register and restore commands, and their can-execute checks, forward to the shared command
 * handler, and the restore check is re-queried whenever the table selection changes. Failures are
 * reported through ExceptionHandler and swallowed, except when saving a row.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [Export]
    public class FeaturesDetailsViewModel : TableViewModelBase<RadioLicenseBase>
    {
        /// <summary>
        /// Set from the FeatureID navigation parameter; together with groupID and featureType it
        /// selects the rows LoadRadios fetches.
        /// </summary>
        private int featureID;
        private string groupID;

        /// <summary>
        /// Last value received from FeatureTypeRequestedEvent. It stays 0 until an event arrives
        /// and is not reset between navigations.
        /// </summary>
        private int featureType;
        /// <summary>
        /// Starts Collapsed. SetVisibility runs only when FeatureTypeRequestedEvent fires, so the
        /// panel stays hidden until then.
        /// </summary>
        private Visibility astroVisibility = Visibility.Collapsed;

        [ImportingConstructor]
        public FeaturesDetailsViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, "RL_FeaturesDetailsView")
        {
            // PrepareRegister's can-execute is queried with null, while Restore's is queried with
            // the current SelectedItems.
            PrepareRegisterRadioLicenseDialogCommand = new DelegateCommand(PrepareRegisterRadioLicense, CanPrepareRegisterRadioLicense);
            RestoreRadioLicenseCommand = new DelegateCommand(RestoreRadioLicense, CanRestoreRadioLicense);

            // Each event updates featureType and re-evaluates panel visibility; Items is not
            // reloaded, so a new type takes effect on the next Refresh or navigation.
            eventAggregator.GetEvent<FeatureTypeRequestedEvent>().Subscribe(OnFeatureTypeRequested);

        }

        /// <summary>
        /// Backing field for TELTERARadioLicenseVisibility, also Collapsed until SetVisibility
        /// first runs.
        /// </summary>
        private Visibility telteraVisibility = Visibility.Collapsed;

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
                // The error is reported and swallowed, so the exception never reaches the command
                // binding.
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }

        private void RestoreRadioLicense()
        {
            try
            {
                // Restore acts on whichever rows are selected at the moment of the call.
                ServiceProxy.CommandHandler.RestoreRadioLicenseCommand.Execute(SelectedItems);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }

        private void OnFeatureTypeRequested(int ftype)
        {
            featureType = ftype;
            // Panel visibility depends only on RuntimeInfo.PACIdentifier; this event is just the
            // point at which it gets applied.
            SetVisibility();
        }
        private bool CanPrepareRegisterRadioLicense()
        {
            try
            {
                return ServiceProxy.CommandHandler.PrepareRegisterRadioLicense.CanExecute(null);
            }
            catch (Exception ex)
            {
                // Any failure disables the command instead of escaping from the can-execute query.
                ExceptionHandler.Receive(ex, false, false, null);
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
            LoadRadios();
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
                // Rethrows after reporting, so the caller still learns that the save failed.
                throw;
            }
        }

        private void LoadRadios()
        {
            try
            {
                // GetDefaultView wraps the returned rows in their default collection view for
                // binding. If the service throws, Items keeps its previous contents.
                Items = System.Windows.Data.CollectionViewSource.GetDefaultView(ServiceProxy.LocalService.GetRadioFeatureDetailsByFeature(groupID, featureID, featureType));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }

        private void SetVisibility()
        {   
            // ASTRO and TELTERA are checked separately, so at most one of the two panels is visible.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
            {
                AstroRadioLicenseVisibility = Visibility.Visible;
            }
            else
            {
                AstroRadioLicenseVisibility = Visibility.Collapsed;
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA)
            {
                TELTERARadioLicenseVisibility = Visibility.Visible;
            }
            else
            {
                TELTERARadioLicenseVisibility = Visibility.Collapsed;
            }
        }


        public Visibility AstroRadioLicenseVisibility
        {
            get
            {
                return astroVisibility;
            }
            set
            {
                // Notifies only on a real change, so the repeated assignments in SetVisibility do
                // not re-raise bindings.
                if (value != astroVisibility)
                {
                    astroVisibility = value;
                    RaisePropertyChanged("AstroRadioLicenseVisibility");
                }
            }
        }

        public Visibility TELTERARadioLicenseVisibility
        {
            get
            {
                return telteraVisibility;
            }
            set
            {
                if (value != telteraVisibility)
                {
                    telteraVisibility = value;
                    RaisePropertyChanged("TELTERARadioLicenseVisibility");
                }
            }
        }
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // groupID and featureID must be set before LoadRadios reads them. int.Parse uses the
            // invariant culture, so "FeatureID=42" yields 42, and a non-numeric value throws
            // FormatException before anything loads.
            groupID = navigationContext.Parameters["GroupID"];
            featureID = int.Parse(navigationContext.Parameters["FeatureID"], CultureInfo.InvariantCulture);
            LoadRadios();
            // FeatureName only labels the navigation path and plays no part in the query.
            NavigationHelper.AppendInfoToNavigationPath(navigationContext.Parameters["FeatureName"]);

            // Same view id that is passed to the base constructor.
            RuntimeInfo.ActiveMainView = "RL_FeaturesDetailsView";
        }
    }
}
