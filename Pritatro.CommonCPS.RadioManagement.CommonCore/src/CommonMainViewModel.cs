using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;

namespace Pritatro.CommonCPS.RadioManagement.CommonCore
{
    /// <summary>
    /// Base for the shell's main view model: holds the event aggregator it was given and reaches
    /// the shared services and menu commands.
    /// </summary>
    public abstract class CommonMainViewModel : NotificationObject
    {
        protected CommonMainViewModel(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        protected IEventAggregator EventAggregator { get; }

        /// <summary>
        /// The command handler and services the view model calls (one shared instance).
        /// </summary>
        protected ServiceProxy ServiceProxy => ServiceProxy.GetInstance();

        /// <summary>
        /// The shared menu and toolbar commands (one instance).
        /// </summary>
        public CommandProxy CommandProxy => CommandProxy.GetInstance();
    }
}
