/*
 * Lists feature summaries for one radio group and one feature type, and lets the user open a
 * feature's details or start license registration. The group ID arrives with navigation and the
 * feature type arrives through an aggregator event. LoadLicenses needs both, so each of the two
 * paths reloads the list once its own half is set. Service and command failures go to
 * ExceptionHandler instead of propagating to the UI.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [Export]
    public class FeaturesViewModel : TableViewModelBase<RadioLicenseFeatureViewBase>
    {
        /// <summary>
        /// Stays null until the first navigation, and OnFeatureTypeRequested uses that null to skip
        /// loading before a group is known.
        /// </summary>
        private string groupID;
        /// <summary>
        /// Defaults to 0 until a FeatureTypeRequestedEvent arrives; a navigation before that
        /// queries with 0.
        /// </summary>
        private int featureType;
        [ImportingConstructor]
        public FeaturesViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            PrepareRegisterRadioLicenseDialogCommand = new DelegateCommand(PrepareRegisterRadioLicense, CanPrepareRegisterRadioLicense);
            ShowDetailsCommand = new DelegateCommand<RadioLicenseFeatureViewBase>(ShowDetails);

            // The subscription lasts as long as the aggregator holds it, so a type published
            // before any navigation is still recorded.
            eventAggregator.GetEvent<FeatureTypeRequestedEvent>().Subscribe(OnFeatureTypeRequested);


        }

        public DelegateCommand PrepareRegisterRadioLicenseDialogCommand { get; private set; }
        public DelegateCommand<RadioLicenseFeatureViewBase> ShowDetailsCommand { get; private set; }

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

        private void ShowDetails(RadioLicenseFeatureViewBase radioLicense)
        {
            // Each value goes through UrlEncode before being paired with its key, and the details
            // view receives the four pairs as navigation parameters.
            List<string> parameters = new List<string>();
            parameters.Add("GroupID=" + this.UrlEncode(this.groupID));
            parameters.Add("FeatureID=" + this.UrlEncode(radioLicense.FeatureID));
            parameters.Add("ModelNumber=" + this.UrlEncode(radioLicense.ModelNumber));
            parameters.Add("FeatureName=" + this.UrlEncode(radioLicense.FeatureName));
            NavigationHelper.Go("RL_FeaturesDetailsView", parameters);
        }

        private void OnFeatureTypeRequested(int ftype)
        {
            this.featureType = ftype;

            // A type that arrives after a group has been navigated to reloads the list.
            if (this.groupID != null)
            {
                this.LoadLicenses();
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
                // A failure here only makes the register command unavailable.
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        protected override void Refresh()
        {
            LoadLicenses();
        }

        protected override void SaveItem(object[] parameters)
        {

        }

        private void LoadLicenses()
        {
            try
            {
                // Replaces Items with the default view over the service result; the view is not
                // updated in place, so a reload discards any earlier view state.
                this.Items = CollectionViewSource
                    .GetDefaultView(ServiceProxy.LocalService.ListRadioFeatureSummaryByFeature(this.groupID, this.featureType));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // The group is stored before LoadLicenses, so the query runs against the group just
            // navigated to, combined with the last feature type received.
            this.groupID = navigationContext.Parameters["GroupID"];
            LoadLicenses();
            RuntimeInfo.ActiveMainView = "RL_FeaturesView";
            
        }
    }
}
