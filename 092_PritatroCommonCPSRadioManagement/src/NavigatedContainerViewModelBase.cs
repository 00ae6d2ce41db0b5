/*
 * Extends the container view model with a list of navigation items and a selected item whose ID is
 * passed to the main view. Setting SelectedNavigationItem saves the selection through the local
 * service and, via OnPropertyChanged, calls the overridden LoadData. The base class also calls
 * that LoadData for filter changes and reload requests. LoadData navigates to the main view with a
 * "name=ID" parameter and then clears the lock flag that LockSelectedNavigationItemRequestedEvent
 * sets.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public abstract class NavigatedContainerViewModelBase<T, U> : ContainerViewModelBase<U>
        where T : UIModelBase
    {
        private bool isSelectedNavigationItemLocked;
        private ObservableCollection<T> navigationItems;
        private T selectedNavigationItem;

        public NavigatedContainerViewModelBase(IEventAggregator eventAggregator, IRegionManager regionManager, string mainModuleName)
            : base(eventAggregator, regionManager, mainModuleName)
        {
            eventAggregator.GetEvent<LockSelectedNavigationItemRequestedEvent>().Subscribe(OnLockSelectedNavigationItemRequested);
        }

        public ObservableCollection<T> NavigationItems
        {
            get
            {
                return this.navigationItems;
            }
            set
            {
                if (value != this.navigationItems)
                {
                    this.navigationItems = value;
                    RaisePropertyChanged("NavigationItems");
                }
            }
        }

        /// <summary>
        /// Set to true by LockSelectedNavigationItemRequestedEvent and reset only after LoadData
        /// has navigated, so it stays true while no item is selected.
        /// </summary>
        public bool IsSelectedNavigationItemLocked
        {
            get
            {
                return isSelectedNavigationItemLocked;
            }

            set
            {
                if (value != isSelectedNavigationItemLocked)
                {
                    isSelectedNavigationItemLocked = value;
                    RaisePropertyChanged("IsSelectedNavigationItemLocked");
                }
            }
        }

        public T SelectedNavigationItem
        {
            get
            {
                return this.selectedNavigationItem;
            }
            set
            {
                // Null is accepted and compared with the static object.Equals; the new value, null
                // included, is saved as the last selected item after the change is raised.
                if (!object.Equals(value, this.selectedNavigationItem))
                {
                    this.selectedNavigationItem = value;
                    RaisePropertyChanged("SelectedNavigationItem");

                    LocalServiceProxy.GetInstance().LocalService.SaveLastSelectedItemSetting<T>(this.selectedNavigationItem);
                }
            }
        }

        /// <summary>
        /// Supplies the key of the single query parameter LoadData builds, such as "RadioId" in
        /// "RadioId=12".
        /// </summary>
        protected abstract string GetNavigationParameterName();

        private void OnLockSelectedNavigationItemRequested(object payload)
        {
            IsSelectedNavigationItemLocked = true;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // Both this check and the base class's FilterOption check end in this class's
            // LoadData, since LoadData is virtual.
            if (e.PropertyName == "SelectedNavigationItem")
            {
                LoadData();
            }
        }

        /// <summary>
        /// Adds one parameter built from GetNavigationParameterName and the selected item's ID,
        /// e.g. "RadioId=12"; does nothing when no item is selected.
        /// </summary>
        protected override void LoadData()
        {
            // Returning here also leaves IsSelectedNavigationItemLocked unchanged.
            if (this.selectedNavigationItem == null)
            {
                return;
            }

            string viewName = GetMainViewName();
            List<string> parameters = new List<string> { string.Format(CultureInfo.CurrentCulture, @"{0}={1}", GetNavigationParameterName(), this.selectedNavigationItem.ID) };
            NavigationHelper.Go(viewName, parameters);
            IsSelectedNavigationItemLocked = false;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // Reloads on each arrival at this view, so the main view follows the current
            // selection.
            this.LoadData();
        }
    }
}
