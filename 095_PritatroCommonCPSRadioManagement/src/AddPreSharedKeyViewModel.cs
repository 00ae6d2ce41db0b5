using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Popup view model that adds one pre-shared key through the command handler's AddPreSharedKeyCommand.
    /// </summary>
    public class AddPreSharedKeyViewModel : KeyDialogViewModelBase
    {
        public AddPreSharedKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddPreSharedKeyContext addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext, addKeyContext.PreSharedKey, handler => handler.AddPreSharedKeyCommand)
        {
            AddKeyContext = addKeyContext;
        }

        public AddPreSharedKeyContext AddKeyContext { get; private set; }

        /// <summary>
        /// The command that failed for want of this key runs again now that it exists.
        /// </summary>
        protected override void OnKeyCommandDone()
        {
            AddKeyContext.CommandToCall?.Execute();
        }
    }
}
