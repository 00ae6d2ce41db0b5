/*
 * Menu view model exported to MEF with no state of its own; what it offers comes from
 * ViewModelBase, which receives the event aggregator.
 */
using System.Windows;

using System.ComponentModel.Composition;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Global.Utilities;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Infrastructure.TypeExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Implements the ViewModel for MenuView.
    /// </summary>
    [Export]   
    public class MenuViewModel : ViewModelBase
    {
        #region Constructor
        /// <summary>
        /// MEF calls this constructor and resolves IEventAggregator from the container.
        /// </summary>
        [ImportingConstructor]
        public MenuViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }
        #endregion
    }
}
