/*
 * Both constructors hand their three dependencies to SelectKeysViewModel, so this type gets its
 * commands, key view and re-check logic from that base unchanged.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Adds no members beyond the base, which drives the key-value key popup.
    /// </summary>
    public class SelectKeyValueKeysViewModel<T> : SelectKeysViewModel<T> where T : KeyBase
    {

        public SelectKeyValueKeysViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext)
        {

        }
    }
}
