/*
 * Drives the radio license area. It loads the group tree, restores the last selected group, and
 * navigates a list view chosen by FilterOption, passing the group as a GroupID parameter. Changing
 * SelectedGroup persists it and re-navigates the current list, unless the change comes from
 * LoadGroups, which sets the loading flag to suppress that. Navigation requests for list and
 * details views toggle the filter's visibility and lock the navigation item. Dialog events raise
 * interaction requests with new dialog view models, and the register dialog receives the last
 * feature type seen on FeatureTypeRequestedEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.ComponentModel;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [Export]
    public class MainViewModel : ContainerViewModelBase<FilterOption>
    {
        /// <summary>
        /// Backing field for Groups, filled from the group service's tree in LoadGroups.
        /// </summary>
        private ObservableCollection<Group> groups;
        private Group selectedGroup;
        /// <summary>
        /// True while a details view is shown and false for the list views, as set in
        /// OnNavigateToViewRequested.
        /// </summary>
        private bool isSelectedNavigationItemLocked;
        /// <summary>
        /// True only while LoadGroups runs; OnPropertyChanged checks it so the group restored
        /// during a load does not trigger a navigation.
        /// </summary>
        private bool loading = false;

        [ImportingConstructor]
        public MainViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
            : base(eventAggregator, regionManager, "RadioLicense")
        {
            RefreshCommand = new DelegateCommand(Refresh);
            // Raising these requests hands a freshly built dialog view model to whatever is bound
            // to them in the view.
            ShowRegistRadioLicenseDialogRequest = new InteractionRequest<RegisterLicenseViewModel>();
            ShowSelectASKForCFSDialogRequest = new InteractionRequest<SelectASKViewModel>();

            EventAggregator.GetEvent<ShowRegisterRadioLicenseDialogRequestedEvent>().Subscribe(ShowRegistRadioLicenseDialog);
            EventAggregator.GetEvent<ShowSelectASKForCFSDialogRequestedEvent>().Subscribe(ShowSelectASKForCFSDialog);
            EventAggregator.GetEvent<FeatureTypeRequestedEvent>().Subscribe(OnFeatureTypeRequested);
            // Applied once here, because PACIdentifier is not re-checked later in this class.
            SetVisibility();
        }

        public DelegateCommand RefreshCommand { get; private set; }
        public InteractionRequest<RegisterLicenseViewModel> ShowRegistRadioLicenseDialogRequest { get; private set; }
        public InteractionRequest<SelectASKViewModel> ShowSelectASKForCFSDialogRequest { get; private set; }

        private void ShowRegistRadioLicenseDialog(RegisterRadioLicenseContext registRadioLicenseContext)
        {
            string title = Resources.RMC_Title_RegisterRadioLicense;
            if (featureType == 1)
            {
                title = Resources.RMC_Title_RegisterRadioLicense;
            }
            // featureType is 0 until FeatureTypeRequestedEvent has delivered a value, and is
            // passed to the dialog as is.
            ShowRegistRadioLicenseDialogRequest.Raise(new RegisterLicenseViewModel(EventAggregator, ServiceProxy.CommandHandler, registRadioLicenseContext, featureType) { Title = title });
        }

        private void ShowSelectASKForCFSDialog(SelectASKForCFSContext selectASKForCFSContext)
        {
            ShowSelectASKForCFSDialogRequest.Raise(
                new SelectASKViewModel(EventAggregator, ServiceProxy.CommandHandler, selectASKForCFSContext)
                {
                    Title = Resources.RMC_Title_SelectASK
                });
        }

        /// <summary>
        /// Updated only by FeatureTypeRequestedEvent; this class reads it only when building the
        /// register dialog.
        /// </summary>
        private int featureType;
        private void OnFeatureTypeRequested(int ftype)
        {
            featureType = ftype;
        }

        public ObservableCollection<Group> Groups
        {
            get
            {
                return groups;
            }
            set
            {
                if (value != groups)
                {
                    groups = value;
                    RaisePropertyChanged("Groups");
                }
            }
        }
        /// <summary>
        /// Assigning a different group raises "SelectedGroup", which OnPropertyChanged uses to
        /// re-navigate the current list.
        /// </summary>
        public Group SelectedGroup
        {
            get
            {
                return selectedGroup;
            }
            set
            {
                if (value != selectedGroup)
                {
                    selectedGroup = value;
                    RaisePropertyChanged("SelectedGroup");
                    // Save the selected Group to UserConfig.
                    LocalServiceProxy.GetInstance().LocalService.SaveLastSelectedItemSetting<Group>(selectedGroup);
                }
            }
        }

        /// <summary>
        /// Hidden while a details view is shown, as set in OnNavigateToViewRequested.
        /// </summary>
        private bool filterOptionVisible = true;
        public bool FilterOptionVisible
        {
            get
            {
                return filterOptionVisible;
            }
            set
            {
                if (filterOptionVisible != value)
                {
                    filterOptionVisible = value;
                    RaisePropertyChanged("FilterOptionVisible");
                }
            }
        }

        public bool IsSelectedNavigationItemLocked
        {
            get
            {
                return isSelectedNavigationItemLocked;
            }
            set
            {
                if (isSelectedNavigationItemLocked != value)
                {
                    isSelectedNavigationItemLocked = value;
                    RaisePropertyChanged("IsSelectedNavigationItemLocked");
                }
            }
        }

        private void Refresh()
        {
            // Groups load first so that the restored selectedGroup is in place before LoadData
            // reads it.
            LoadGroups();
            LoadData();
        }

        protected override void LoadData()
        {
            var regionName = GetMainViewName();
            // With a group whose ID is 7, the parameter is "GroupID=7". With no selected group, ?.
            // yields null and string.Format writes "GroupID=".
            var parameters = new List<string>
            {
                string.Format(CultureInfo.InvariantCulture, "{0}={1}", "GroupID", selectedGroup?.ID)
            };
            NavigationHelper.Go(regionName, parameters);
        }

        protected override string GetMainViewName()
        {
            // Any value other than the two options maps to an empty view name.
            switch (FilterOption)
            {
                case FilterOption.Features:
                    return "RL_FeaturesView";

                case FilterOption.Radios:
                    return "RL_RadiosView";

                default:
                    return string.Empty;
            }
        }

        protected override bool TranslateViewIdToFilterOption(string mainViewId, out FilterOption filterOption)
        {
            // Any id other than "RL_RadiosView", including details views and unknown ids, maps to
            // Features, and the method returns true in every case.
            if (mainViewId == "RL_RadiosView")
            {
                filterOption = FilterOption.Radios;
                return true;
            }

            filterOption = FilterOption.Features;
            return true;
        }

        protected override void OnNavigateToViewRequested(string viewString)
        {
            base.OnNavigateToViewRequested(viewString);

            // Requests are ignored while another main module is active or when the string is
            // empty.
            if (RuntimeInfo.ActiveMainModule != MainModuleName) { return; }
            if (string.IsNullOrEmpty(viewString)) { return; }

            // Strips the query part, so "RL_FeaturesDetailsView?FeatureID=2" becomes
            // "RL_FeaturesDetailsView".
            var viewName = viewString.Split('?')[0];

            switch (viewName)
            {
                case "RL_RadiosView":
                    FilterOptionVisible = true;
                    FilterOption = FilterOption.Radios;
                    IsSelectedNavigationItemLocked = false;
                    break;

                // Details views hide the filter and lock the navigation item without touching
                // FilterOption, so the previous filter survives when returning to the list.
                // Unlisted view names change nothing.
                case "RL_FeaturesDetailsView":
                    FilterOptionVisible = false;
                    IsSelectedNavigationItemLocked = true;
                    break;

                case "RL_FeaturesView":
                    FilterOptionVisible = true;
                    FilterOption = FilterOption.Features;
                    IsSelectedNavigationItemLocked = false;
                    break;

                case "RL_RadiosDetailsView":
                    FilterOptionVisible = false;
                    IsSelectedNavigationItemLocked = true;
                    break;
            }
        }

        private Visibility pcrVisibility = Visibility.Collapsed;

        // Hide Radio License for BMD PCR
        private void SetVisibility()
        {

            if (RuntimeInfo.PACIdentifier == PACIdentifier.BMD)
            {
                // Hidden keeps the element's layout space, unlike Collapsed.
                PCRRadioLicenseVisibility = Visibility.Hidden;
            }
            else
            {
                PCRRadioLicenseVisibility = Visibility.Visible;
            }

        }
        public Visibility PCRRadioLicenseVisibility
        {
            get
            {
                return pcrVisibility;
            }
            set
            {
                if (value != pcrVisibility)
                {
                    pcrVisibility = value;
                    RaisePropertyChanged("PCRRadioLicenseVisibility");
                }
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // A user-driven group change re-opens the current filter's list for the new group;
            // changes made by LoadGroups are skipped because loading is set.
            if (e.PropertyName == "SelectedGroup" && !loading)
            {
                switch (FilterOption)
                {
                    case FilterOption.Features:
                        Navigate("RL_FeaturesView");
                        break;

                    case FilterOption.Radios:
                        Navigate("RL_RadiosView");
                        break;

                    default:
                        break;
                }
                ((DelegateCommand<object>)CommandProxy.PrintViewCommand).RaiseCanExecuteChanged();
                CommandProxy.PrintViewPreviewCommand.RaiseCanExecuteChanged();
            }

            // Printing depends on both the filter and the group, so either change re-queries both
            // print commands.
            if (e.PropertyName == "FilterOption" || e.PropertyName == "SelectedGroup")
            {
                ((DelegateCommand<object>)CommandProxy.PrintViewCommand).RaiseCanExecuteChanged();
                CommandProxy.PrintViewPreviewCommand.RaiseCanExecuteChanged();
            }
        }

        private void Navigate(string mainViewName)
        {
            // ActiveMainView is updated before navigating, and selectedGroup.ID is read directly,
            // so a group must already be selected.
            RuntimeInfo.ActiveMainView = mainViewName;

            var parameters = new List<string>(new[] { "GroupID=" + selectedGroup.ID.ToString() });
            NavigationHelper.Go(mainViewName, parameters);
        }

        private void LoadGroups()
        {
            // The finally block resets the flag even if the group service throws, so later group
            // changes still navigate.
            loading = true;
            try
            {
                Groups = ServiceContainer.Instance.GroupService.GetGroupsTree();
                // Restores the group persisted by the SelectedGroup setter. The setter saves it
                // again only if it differs from the current selection.
                SelectedGroup = ServiceContainer.Instance.GroupService.FindGroup(UserConfig.Settings.LastGroup);
                // Tells other views which group was restored, so they show the same selection.
                EventAggregator.GetEvent<SelectGroupInGroupsView>().Publish(SelectedGroup);
            }
            finally
            {
                loading = false;
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            try
            {
                // Groups load before Navigate because Navigate reads selectedGroup. Setting
                // FilterOption afterwards raises its change notification, which re-queries the
                // print commands. Any exception is reported here and not rethrown.
                LoadGroups();
                Navigate("RL_FeaturesView");
                FilterOption = FilterOption.Features;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, null);
            }
        }
    }
}
