/*
 * Table view model whose rows, of type U, come from a selected navigation item of type T. Changing
 * SelectedNavigationItem saves the choice through the local service and, via OnPropertyChanged,
 * calls LoadItems. LoadItems sets Items from the subclass's GetItems and then runs
 * ViewCacheItemLoadingProcess, and Refresh takes the same path.
 */
using Microsoft.Practices.Prism.Events;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public abstract class NavigatedTableViewModelBase<T, U> : TableViewModelBase<U>
        where T : UIModelBase
        where U : UIModelBase
    {
        private ObservableCollection<T> navigationItems;
        /// <summary>
        /// Protected so subclasses can read it directly; writing the field skips both saving the
        /// selection and reloading the rows.
        /// </summary>
        protected T selectedNavigationItem;

        protected NavigatedTableViewModelBase() { }

        protected NavigatedTableViewModelBase(IEventAggregator eventAggregator)
            : base(eventAggregator) { }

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

        public virtual T SelectedNavigationItem
        {
            get
            {
                return this.selectedNavigationItem;
            }
            set
            {
                if (!object.Equals(value, this.selectedNavigationItem))
                {
                    this.selectedNavigationItem = value;
                    RaisePropertyChanged("SelectedNavigationItem");

                    // Saved after the change is raised, and also when the selection becomes null.
                    LocalServiceProxy.GetInstance().LocalService.SaveLastSelectedItemSetting<T>(this.selectedNavigationItem);
                }
            }
        }

        protected override void Refresh()
        {
            LoadItems();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (e.PropertyName == "SelectedNavigationItem")
            {
                LoadItems();
            }
        }

        protected void LoadItems()
        {
            // GetItems receives the field as it stands, which may still be null before any
            // selection.
            this.Items = this.GetItems(this.selectedNavigationItem);
            ViewCacheItemLoadingProcess();
        }

        protected abstract ICollectionView GetItems(T selectedNavigationItem);
    }
}
