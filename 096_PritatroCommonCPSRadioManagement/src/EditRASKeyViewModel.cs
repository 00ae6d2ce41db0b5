using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.RASKey
{
    /// <summary>
    /// Popup view model that edits one RAS key through the command handler's EditRASKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditRASKeyViewModel : KeyDialogViewModelBase
    {
        public EditRASKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditRASKeyContext editKeyContext)
            : base(eventAggregator, commandHandler, editKeyContext, editKeyContext.NewKey, handler => handler.EditRASKeyCommand)
        {
            EditKeyContext = editKeyContext;
        }

        public EditRASKeyContext EditKeyContext { get; private set; }
    }
}
