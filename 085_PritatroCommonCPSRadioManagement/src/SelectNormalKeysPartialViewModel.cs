/*
 * Gives the partial normal-key selection view a view model type of its own without new behavior;
 * the constructor forwards its three dependencies to SelectKeysViewModel<T>.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class SelectNormalKeysPartialViewModel<T> : SelectKeysViewModel<T> where T : KeyBase
    {
        public SelectNormalKeysPartialViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext)
        {
        }
    }
}
