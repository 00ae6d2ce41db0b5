using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for the second step of copying sets from another configuration: OK copies the
    /// chosen sets into the original set category.
    /// </summary>
    public class CopySetFromConfigurationViewModel : SetCommandDialogViewModel
    {
        public CopySetFromConfigurationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CopySetsFromConfigurationContext context)
            : base(eventAggregator, commandHandler, context, handler => handler.CopySetsFromConfigurationCommand)
        {
            this.CopySetsFromConfigurationContext = context;
        }

        public DelegateCommand CopySetsCommand => this.OkCommand;

        public CopySetsFromConfigurationContext CopySetsFromConfigurationContext { get; private set; }
    }
}
