using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.PrivacyKey
{
    /// <summary>
    /// Popup view model that edits one privacy key through the command handler's EditPrivacyKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditPrivacyKeyViewModel : KeyDialogViewModelBase
    {
        public EditPrivacyKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditPrivacyKeyContext editKeyContext)
            : base(eventAggregator, commandHandler, editKeyContext, editKeyContext.NewKey, handler => handler.EditPrivacyKeyCommand)
        {
            EditKeyContext = editKeyContext;
        }

        public EditPrivacyKeyContext EditKeyContext { get; private set; }
    }
}
