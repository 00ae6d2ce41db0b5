using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Popup view model for adding a set that refers to sets of another type; the add runs as in
    /// AddSetsViewModel, with the chosen sets held in the context.
    /// </summary>
    public class AddSetWithReferViewModel : AddSetsViewModel
    {
        public AddSetWithReferViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSetWithReferContext addSetWithReferContext)
            : base(eventAggregator, commandHandler, addSetWithReferContext)
        {
            AddSetWithReferContext = addSetWithReferContext;
        }

        public AddSetWithReferContext AddSetWithReferContext { get; private set; }
    }
}
