using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Base for a view model showing a table of items of type T: the rows (Items), the selected
    /// rows, reloading (Refresh) and saving an edited row (SaveItem).
    /// </summary>
    public abstract class TableViewModelBase<T> : ViewModelBase
        where T : UIModelBase
    {
        private ICollectionView items;

        protected TableViewModelBase()
        {
            SelectedItems.CollectionChanged += (sender, e) => OnSelectedItemsCollectionChanged();
        }

        protected TableViewModelBase(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            SelectedItems.CollectionChanged += (sender, e) => OnSelectedItemsCollectionChanged();
        }

        /// <summary>
        /// The view name is made the active main view each time the view is navigated to.
        /// </summary>
        protected TableViewModelBase(IEventAggregator eventAggregator, string viewName)
            : this(eventAggregator)
        {
            ViewName = viewName;
        }

        protected string ViewName { get; }

        public ICollectionView Items
        {
            get
            {
                return this.items;
            }
            set
            {
                if (value != this.items)
                {
                    this.items = value;
                    RaisePropertyChanged("Items");
                }
            }
        }

        public ObservableCollection<T> SelectedItems { get; } = new ObservableCollection<T>();

        protected virtual void OnSelectedItemsCollectionChanged()
        {
        }

        protected abstract void Refresh();

        protected abstract void SaveItem(object[] parameters);

        /// <summary>
        /// Makes the loaded rows the active data context, where the view cache notifier finds the
        /// collection to update when items change.
        /// </summary>
        protected void ViewCacheItemLoadingProcess()
        {
            RuntimeInfo.ActiveDataContext = this.Items;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            if (ViewName != null)
            {
                RuntimeInfo.ActiveMainView = ViewName;
            }
        }
    }
}
