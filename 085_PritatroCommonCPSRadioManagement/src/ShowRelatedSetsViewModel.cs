/*
 * Popup view model that only exposes the injected ShowRelatedSetsContext, leaving event
 * aggregation and command handling to PopoupViewModelBase; it defines no commands of its own.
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
    /// ViewModel for ShowRelatedSetsView
    /// </summary>
    public class ShowRelatedSetsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// The construction
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="commandHandler"></param>
        /// <param name="showRelatedSetsContext"></param>
        public ShowRelatedSetsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,
            ShowRelatedSetsContext showRelatedSetsContext)
            : base(eventAggregator, commandHandler)
        {
            // The context is kept as the same instance the caller passed, so changes made to it
            // elsewhere show through this property; null is stored as given.
            ShowRelatedSetsContext = showRelatedSetsContext;
        }

        #region Properties
        /// <summary>
        /// Gets or sets ShowRelatedSetsContext
        /// </summary>
        public ShowRelatedSetsContext ShowRelatedSetsContext { get; set; }
        #endregion
    }
}
