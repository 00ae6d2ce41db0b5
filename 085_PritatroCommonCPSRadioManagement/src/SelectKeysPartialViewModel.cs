/*
 * Gives the partial key-selection view a view model type of its own with no added behavior; the
 * constructor passes all three dependencies straight to SelectKeysViewModel<T>.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class SelectKeysPartialViewModel<T> : SelectKeysViewModel<T> where T : KeyBase
    {
        public SelectKeysPartialViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext)
        {
        }
    }
}
