using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for the move to position view: OK moves the context's set to the position given.
    /// </summary>
    public class MoveSetPositionViewModel : SetCommandDialogViewModel
    {
        public MoveSetPositionViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, MoveSetContext moveSetContext)
            : base(eventAggregator, commandHandler, moveSetContext, handler => handler.MoveSet)
        {
            this.MoveSetContext = moveSetContext;
        }

        public DelegateCommand MoveSetCommand => this.OkCommand;

        public MoveSetContext MoveSetContext { get; private set; }
    }
}
