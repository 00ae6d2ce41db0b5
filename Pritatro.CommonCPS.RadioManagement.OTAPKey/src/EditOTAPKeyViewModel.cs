using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.OTAPKey
{
    /// <summary>
    /// Popup view model that edits one OTAP key through the command handler's EditOTAPKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditOTAPKeyViewModel : KeyDialogViewModelBase
    {
        public EditOTAPKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditOTAPKeyContext editKeyContext)
            : base(eventAggregator, commandHandler, editKeyContext, editKeyContext.NewKey, handler => handler.EditOTAPKeyCommand)
        {
            EditKeyContext = editKeyContext;
        }

        public EditOTAPKeyContext EditKeyContext { get; private set; }
    }
}
