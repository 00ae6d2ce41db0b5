using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Publishes each request as the event the views subscribe to.
    /// </summary>
    internal class EventInteraction : IInteraction
    {
        private readonly IEventAggregator _eventAggregator;

        public EventInteraction(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void ShowCpsProgressDialog(CpsProgressContext progressContext)
        {
            _eventAggregator.GetEvent<ShowCpsProgressViewRequestedEvent>().Publish(progressContext);
        }
    }
}
