/*
 * Popup view model that only exposes an injected ShowRelatedConfigurationsContext. It leaves the
 * event aggregator and command handler to PopoupViewModelBase and adds no commands or logic of its
 * own, so a bound view reads everything through the context property.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// ViewModel for ShowRelatedConfigurationsView
    /// </summary>
    public class ShowRelatedConfigurationsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// The construction
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="commandHandler"></param>
        /// <param name="showRelatedConfigurationsContext"></param>
        public ShowRelatedConfigurationsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,
            ShowRelatedConfigurationsContext showRelatedConfigurationsContext)
            : base(eventAggregator, commandHandler)
        {
            // The injected context is stored by reference without checks. The setter is public, so
            // a later assignment replaces it with no change notification raised here.
            ShowRelatedConfigurationsContext = showRelatedConfigurationsContext;
        }

        #region Properties
        /// <summary>
        /// Gets or sets ShowRelatedConfigurationsContext
        /// </summary>
        public ShowRelatedConfigurationsContext ShowRelatedConfigurationsContext { get; set; }
        #endregion
    }
}
