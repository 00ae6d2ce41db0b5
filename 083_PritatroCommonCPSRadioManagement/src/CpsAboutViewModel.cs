/*
 * View model for the About popup that adds nothing to PopoupViewModelBase beyond passing the event
 * aggregator and command handler to it.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class CpsAboutViewModel : PopoupViewModelBase
    {
        public CpsAboutViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {
        }
    }
}
