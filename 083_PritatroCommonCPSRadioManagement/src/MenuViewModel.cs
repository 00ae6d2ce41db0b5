using Microsoft.Practices.Prism.Events;
using System.ComponentModel.Composition;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Implements the ViewModel for MenuView.
    /// </summary>
    [Export]   
    public class MenuViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public MenuViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        } 

        /// <summary>
        /// The shared menu commands (one instance) that the menu's items run.
        /// </summary>
        public new CommandProxy CommandProxy => CommandProxy.GetInstance();
    }
}
