/*
 * Lists the radio feature summaries for one group and lets the user open license registration or
 * drill into a single radio's details. It also shows or hides the ASTRO and TELTERA columns
 * according to the runtime PAC identifier. Navigation supplies the group ID and triggers the first
 * load, and a feature-type event stores the type and reloads, but only once a group is known.
 * LoadRadios reads both shared fields, groupID and featureType, so the list always reflects
 * whichever values are current when it runs. Until the first event arrives, featureType is 0.
 * Service failures while loading or running a command go to ExceptionHandler instead of
 * propagating.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Export together with ImportingConstructor lets MEF build this view model and supply the
    /// event aggregator.
    /// </summary>
    [Export]
    public class RadiosViewModel : TableViewModelBase<RadioLicenseRadioViewBase>
    {
        #region Private Variables
        /// <summary>
        /// Null until OnNavigatedTo runs, and OnFeatureTypeRequested checks this so it does not
        /// load before a group is known.
        /// </summary>
        private string groupID;
        /// <summary>
        /// Stays 0 until the first FeatureTypeRequestedEvent, and is passed unchanged to the
        /// service query.
        /// </summary>
        private int featureType;
        private Visibility astroVisibility = Visibility.Collapsed;
        private Visibility telteraVisibility = Visibility.Collapsed;
        #endregion

        #region Constructor
        [ImportingConstructor]
        public RadiosViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // The second delegate decides whether the command is enabled. If the service check
            // throws, it returns false, which disables the command.
            PrepareRegisterRadioLicenseDialogCommand = new DelegateCommand(PrepareRegisterRadioLicense, CanPrepareRegisterRadioLicense);
            ShowDetailsCommand = new DelegateCommand<RadioLicenseRadioViewBase>(ShowDetails);

            // The feature type arrives by event rather than by navigation, so it can change while
            // this view is open; the handler stores it, re-evaluates column visibility and
            // reloads the list once a group has been navigated to.
            eventAggregator.GetEvent<FeatureTypeRequestedEvent>().Subscribe(OnFeatureTypeRequested);
        }
        #endregion

        #region Public Properties

        public Visibility AstroRadioLicenseVisibility
        {
            get
            {
                return astroVisibility;
            }
            set
            {
                // Notifies only on a real change, so the repeated SetVisibility calls from
                // navigation and events do not re-raise PropertyChanged for an unchanged value.
                if (value != astroVisibility)
                {
                    astroVisibility = value;
                    this.RaisePropertyChanged("AstroRadioLicenseVisibility");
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
                    this.RaisePropertyChanged("TELTERARadioLicenseVisibility");
                }
            }
        }

        public DelegateCommand PrepareRegisterRadioLicenseDialogCommand { get; private set; }
        public DelegateCommand<RadioLicenseRadioViewBase> ShowDetailsCommand { get; private set; }
        #endregion

        #region Private Method
        private void PrepareRegisterRadioLicense()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareRegisterRadioLicense.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Parameters are "key=value" strings. For example, serial number ABC123 becomes
        /// "SerialNumber=ABC123", next to the radio's GUID as RadioID.
        /// </summary>
        private void ShowDetails(RadioLicenseRadioViewBase radioLicense)
        {
            List<string> navigationList = new List<string>() {
               "RadioID=" + radioLicense.RadioGUID.ToString(),
               "SerialNumber=" + radioLicense.SerialNumber
            };
            NavigationHelper.Go("RL_RadiosDetailsView", navigationList);
        }

        private void OnFeatureTypeRequested(int ftype)
        {
            featureType = ftype;
            SetVisibility();

            if (groupID != null)
            {
                LoadRadios();
            }
        }

        private bool CanPrepareRegisterRadioLicense()
        {
            try
            {
                return ServiceProxy.CommandHandler.PrepareRegisterRadioLicense.CanExecute();
            }
            catch (Exception ex)
            {
                // The second argument differs from the other handlers in this class. Afterwards
                // execution falls through to return false.
                ExceptionHandler.Receive(ex, false);
            }

            return false;
        }

        protected override void Refresh()
        {
            LoadRadios();
        }

        protected override void SaveItem(object[] parameters)
        {
        }

        private void LoadRadios()
        {
            try
            {
                // Each load replaces Items with the default view of a fresh result. If the service
                // throws, Items keeps its previous value.
                Items = CollectionViewSource.GetDefaultView(ServiceProxy.LocalService.ListRadioFeatureSummaryByRadio(groupID, featureType));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }

        }

        /// <summary>
        /// ASTRO shows only the Astro columns and TELTERA shows only the TELTERA control. Any other
        /// identifier collapses both.
        /// </summary>
        private void SetVisibility()
        {
            // if ASTRO, show astro related columns
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
            {
                AstroRadioLicenseVisibility = Visibility.Visible;
            }
            else
            {
                AstroRadioLicenseVisibility = Visibility.Collapsed;
            }

            // if PACIdentifier.TELTERA, show TELTERA control
            if (RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA)
            {
                TELTERARadioLicenseVisibility = Visibility.Visible;
            }
            else
            {
                TELTERARadioLicenseVisibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Read the group from the navigation parameters and load its radios
        /// </summary>
        /// <param name="navigationContext">navigationContext object</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The base handler runs before groupID is read and the list loaded.
            base.OnNavigatedTo(navigationContext);

            // get groupID from navigationContext object
            groupID = navigationContext.Parameters["GroupID"];

            //load radios
            LoadRadios();

            RuntimeInfo.ActiveMainView = "RL_RadiosView";

            // This runs after LoadRadios, so Items already holds the new group's view.
            ViewCacheItemLoadingProcess();
            // Visibility is re-evaluated on every navigation, even if no feature-type event has
            // arrived yet.
            SetVisibility();
        }
        #endregion
    }
}
