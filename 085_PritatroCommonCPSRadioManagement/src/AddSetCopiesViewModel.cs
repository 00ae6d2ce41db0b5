using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for the add copies view: OK adds the context's number of copies of one set.
    /// </summary>
    public class AddSetCopiesViewModel : SetCommandDialogViewModel
    {
        public AddSetCopiesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSetCopiesContext addSetCopiesContext)
            : base(eventAggregator, commandHandler, addSetCopiesContext, handler => handler.AddOneSetCopiesCommand)
        {
            this.AddSetCopiesContext = addSetCopiesContext;
        }

        public DelegateCommand AddSetCopiesCommand => this.OkCommand;

        public AddSetCopiesContext AddSetCopiesContext { get; private set; }
    }
}
