/*
 * Base view model for a module's container view that turns navigation and reload events into Prism
 * region navigation and data reloads. The constructor subscribes to two events, and both handlers
 * do nothing unless RuntimeInfo.ActiveMainModule equals the module name given at construction. A
 * view request has its prefixes removed and is navigated into the region named after the module. A
 * reload request is mapped by the subclass to a filter option of type T. A changed FilterOption
 * leads to LoadData through OnPropertyChanged, and the default LoadData calls NavigationHelper.Go
 * with the main view name, which publishes the very view request this class handles.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public abstract class ContainerViewModelBase<T> : ViewModelBase
    {
        private T filterOption;

        public ContainerViewModelBase(IEventAggregator eventAggregator, IRegionManager regionManager, string mainModuleName)
            : base(eventAggregator, regionManager)
        {
            this.MainModuleName = mainModuleName;
            eventAggregator.GetEvent<NavigateToViewRequestedEvent>().Subscribe(OnNavigateToViewRequested);
            eventAggregator.GetEvent<ReloadMainViewRequestedEvent>().Subscribe(OnReloadMainViewRequested);
        }

        protected abstract string GetMainViewName();

        /// <summary>
        /// Returns false when the id has no matching option; OnReloadMainViewRequested then reloads
        /// with the current option left unchanged.
        /// </summary>
        protected abstract bool TranslateViewIdToFilterOption(string mainViewId, out T filterOption);

        public T FilterOption
        {
            get
            {
                return this.filterOption;
            }
            set
            {
                // Compared with value.Equals, so assigning an equal value raises no notification
                // and so causes no reload.
                if (!value.Equals(this.filterOption))
                {
                    this.filterOption = value;
                    RaisePropertyChanged("FilterOption");
                }
            }
        }

        protected string MainModuleName { get; private set; }

        protected virtual void OnNavigateToViewRequested(string viewString)
        {
            if (RuntimeInfo.ActiveMainModule != this.MainModuleName)
            {
                return;
            }

            string fullViewString = viewString;
            // Replace removes every occurrence anywhere in the string, parameters included, not
            // only a leading prefix; e.g. "R_RadiosView?RadioId=12" becomes
            // "RadiosView?RadioId=12", while NavigateToViewChangedEvent still carries the
            // unstripped string.
            viewString = viewString.Replace("ASTRO_", string.Empty);
            viewString = viewString.Replace("DP_", string.Empty);
            viewString = viewString.Replace("J_", string.Empty);
            viewString = viewString.Replace("R_", string.Empty);
            viewString = viewString.Replace("S_", string.Empty);
            viewString = viewString.Replace("RL_", string.Empty);
            viewString = viewString.Replace("CML_", string.Empty);

            string mainRegionName = GetMainRegionName();
            EventAggregator.GetEvent<NavigateToViewChangedEvent>().Publish(fullViewString);
            RegionManager.RequestNavigate(mainRegionName, new Uri(viewString, UriKind.Relative));
        }

        public virtual void OnReloadMainViewRequested(string mainViewId)
        {
            if (RuntimeInfo.ActiveMainModule != this.MainModuleName)
            {
                return;
            }
            // No reload is done while the configuration editor's ConfigEditorView is the active
            // view.
            if ((RuntimeInfo.ActiveMainModule == "ConfigurationEditor") && (RuntimeInfo.ActiveMainView == "ConfigEditorView"))
            {
                return;
            }
            T filterOption;
            if (!TranslateViewIdToFilterOption(mainViewId, out filterOption))
            {
                LoadData();
                return;
            }

            // An equal option would raise nothing in the setter, so data is reloaded directly; a
            // different option is assigned instead, and the reload then comes from
            // OnPropertyChanged when the FilterOption change is reported.
            if (this.FilterOption.Equals(filterOption))
            {
                LoadData();
            }
            else
            {
                this.FilterOption = filterOption;
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (e.PropertyName == "FilterOption")
            {
                LoadData();
            }
        }

        protected virtual void LoadData()
        {
            NavigationHelper.Go(GetMainViewName());
        }

        private string GetMainRegionName()
        {
            return this.MainModuleName + "MainRegion";
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            try
            {
                base.OnNavigatedFrom(navigationContext);

                string mainRegionName = GetMainRegionName();
                // Asks listeners to drop cached data for this module's region and clears the
                // shared cached data context; any exception in these steps is discarded, so
                // leaving the view is never interrupted here.
                EventAggregator.GetEvent<CleanViewCacheDataRequestedEvent>().Publish(mainRegionName);
                RuntimeInfo.CachedDataContext = null;
            }
            catch
            {
            }
        }
    }
}
