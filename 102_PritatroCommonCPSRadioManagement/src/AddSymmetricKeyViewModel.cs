/*
 * Sets up the popup that adds one symmetric key by giving the base dialog the add context, the key
 * inside it to edit, and a selector that picks the handler's add command.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SymmetricKey
{
    /// <summary>
    /// Popup view model that adds one symmetric key through the command handler's AddSymmetricKeyCommand.
    /// </summary>
    public class AddSymmetricKeyViewModel : KeyDialogViewModelBase
    {
        /// <summary>
        /// The base receives the context's SymmetricKey as the key the dialog edits.
        /// </summary>
        public AddSymmetricKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSymmetricKeyContext addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext, addKeyContext.SymmetricKey, handler => handler.AddSymmetricKeyCommand)
        {
            AddKeyContext = addKeyContext;
        }

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public AddSymmetricKeyContext AddKeyContext { get; private set; }
    }
}
