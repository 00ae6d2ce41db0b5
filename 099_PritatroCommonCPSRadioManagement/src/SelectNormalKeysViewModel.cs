/*
 * Closes the generic key-selection view model over a concrete key type so that it can be created,
 * with no behaviour of its own.
 */
using System.Windows;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Microsoft.Practices.Prism.ViewModel;


namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class SelectNormalKeysViewModel<T> : SelectKeysViewModel<T> where T : Pritatro.CommonCPS.RadioManagement.UIModels.KeyBase
    {
        /// <summary>
        /// Passes all three arguments straight to the base constructor, which subscribes to the
        /// context's SelectedKeys and PropertyChanged events.
        /// </summary>
        public SelectNormalKeysViewModel(
            IEventAggregator eventAggregator, ICommandHandler commandHandler, 
            AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext)
        {
        }
    }
}
