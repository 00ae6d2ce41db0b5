using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SymmetricKey
{
    /// <summary>
    /// Popup view model that edits one symmetric key through the command handler's EditSymmetricKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditSymmetricKeyViewModel : KeyDialogViewModelBase
    {
        public EditSymmetricKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditSymmetricKeyContext editKeyContext)
            : base(eventAggregator, commandHandler, editKeyContext, editKeyContext.NewKey, handler => handler.EditSymmetricKeyCommand)
        {
            EditKeyContext = editKeyContext;
        }

        public EditSymmetricKeyContext EditKeyContext { get; private set; }
    }
}
