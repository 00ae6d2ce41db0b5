using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Base for the view models of views shown in a region: holds the event aggregator, region
    /// manager and logger it was given, passes its own property changes to OnPropertyChanged and
    /// takes part in region navigation.
    /// </summary>
    public abstract class ViewModelBase : NotificationObject, INavigationAware
    {
        protected ViewModelBase()
        {
            PropertyChanged += (sender, e) => OnPropertyChanged(sender, e);
        }

        protected ViewModelBase(IEventAggregator eventAggregator)
            : this()
        {
            EventAggregator = eventAggregator;
        }

        protected ViewModelBase(IEventAggregator eventAggregator, IRegionManager regionManager)
            : this(eventAggregator)
        {
            RegionManager = regionManager;
        }

        protected ViewModelBase(IEventAggregator eventAggregator, ILog logger)
            : this(eventAggregator)
        {
            Logger = logger;
        }

        protected IEventAggregator EventAggregator { get; }

        protected IRegionManager RegionManager { get; }

        protected ILog Logger { get; }

        /// <summary>
        /// The command handler and services the view models call (one shared instance).
        /// </summary>
        protected ServiceProxy ServiceProxy => ServiceProxy.GetInstance();

        /// <summary>
        /// The commands shared across modules (one shared instance).
        /// </summary>
        protected CommandProxy CommandProxy => CommandProxy.GetInstance();

        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public virtual bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
