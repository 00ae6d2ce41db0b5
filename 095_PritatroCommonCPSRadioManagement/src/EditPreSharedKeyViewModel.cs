using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Popup view model that edits one pre-shared key through the command handler's EditPreSharedKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditPreSharedKeyViewModel : KeyDialogViewModelBase
    {
        public EditPreSharedKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditPreSharedKeyContext editKeyContext)
            : base(eventAggregator, commandHandler, editKeyContext, editKeyContext.NewKey, handler => handler.EditPreSharedKeyCommand)
        {
            EditKeyContext = editKeyContext;
        }

        public EditPreSharedKeyContext EditKeyContext { get; private set; }
    }
}
