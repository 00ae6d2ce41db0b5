/*
 * A view model for choosing keys of any KeyBase type. It adds nothing to SelectKeysViewModel<T>
 * and passes its event aggregator, command handler and add-key context straight to the base class.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class SelectKeyValueKeysViewModel<T> : SelectKeysViewModel<T>
        where T : KeyBase
    {
        public SelectKeyValueKeysViewModel(IEventAggregator eventAggregator,
            ICommandHandler commandHandler, AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext)
        {
        }
    }
}
