/*
 * Declares a MEF-exported popup view model that adds no state or commands of its own; all its
 * behavior comes from PopoupViewModelBase.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.Events;
using Infragistics.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement
{
    [Export]
    public class PreSharedKeysViewModel : PopoupViewModelBase
    {

        /// <summary>
        /// MEF calls this constructor, so the container must supply both the event aggregator and
        /// the command handler, which pass straight to the base.
        /// </summary>
        [ImportingConstructor]
        public PreSharedKeysViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {

        }
    }

}
