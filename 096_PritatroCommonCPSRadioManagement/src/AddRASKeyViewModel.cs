/*
 * Wires a popup for adding a RAS key: the constructor gives the shared key dialog base the
 * context's RASKey to edit and the command to run, and keeps the context in its own type.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.RASKey
{
    /// <summary>
    /// Popup view model that adds one RAS key through the command handler's AddRASKeyCommand.
    /// </summary>
    public class AddRASKeyViewModel : KeyDialogViewModelBase
    {
        /// <summary>
        /// The lambda picks AddRASKeyCommand from whichever command handler the base is given.
        /// </summary>
        public AddRASKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddRASKeyContext addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext, addKeyContext.RASKey, handler => handler.AddRASKeyCommand)
        {
            AddKeyContext = addKeyContext;
        }

        /// <summary>
        /// The same context object handed to the base, typed as AddRASKeyContext.
        /// </summary>
        public AddRASKeyContext AddKeyContext { get; private set; }
    }
}
