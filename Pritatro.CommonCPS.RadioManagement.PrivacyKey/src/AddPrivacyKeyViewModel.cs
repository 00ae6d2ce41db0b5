/*
 * Sets up the dialog for adding one privacy key. It passes the add context to
 * KeyDialogViewModelBase, with the context's PrivacyKey as the key the dialog works on and a
 * selector that picks AddPrivacyKeyCommand from the command handler.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.PrivacyKey
{
    /// <summary>
    /// Popup view model that adds one privacy key through the command handler's AddPrivacyKeyCommand.
    /// </summary>
    public class AddPrivacyKeyViewModel : KeyDialogViewModelBase
    {
        public AddPrivacyKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddPrivacyKeyContext addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext, addKeyContext.PrivacyKey, handler => handler.AddPrivacyKeyCommand)
        {
            AddKeyContext = addKeyContext;
        }

        /// <summary>
        /// The private setter means only the constructor assigns it, so it stays the context the
        /// dialog was opened with.
        /// </summary>
        public AddPrivacyKeyContext AddKeyContext { get; private set; }
    }
}
