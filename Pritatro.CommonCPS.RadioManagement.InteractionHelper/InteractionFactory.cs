using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Holds the client's one interaction. The main view model creates it with its event
    /// aggregator; before that GetInstance returns null.
    /// </summary>
    public static class InteractionFactory
    {
        private static IInteraction _instance;

        public static void CreateInstance(IEventAggregator eventAggregator)
        {
            _instance = new EventInteraction(eventAggregator);
        }

        public static IInteraction GetInstance()
        {
            return _instance;
        }
    }
}
