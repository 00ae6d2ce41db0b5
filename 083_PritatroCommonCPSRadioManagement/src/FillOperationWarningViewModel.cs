/*
 * Popup view model that stores the FillOperationWarningContext passed in at construction and
 * exposes it as a settable property. It adds no commands or behaviour beyond what
 * PopoupViewModelBase provides.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class FillOperationWarningViewModel : PopoupViewModelBase
    {
        public FillOperationWarningViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, FillOperationWarningContext fillOperationWarningContext)
            : base(eventAggregator, commandHandler)
        {
            this.FillOperationWarningContext = fillOperationWarningContext;
        }

        public FillOperationWarningContext FillOperationWarningContext { get; set; }
    }
}
