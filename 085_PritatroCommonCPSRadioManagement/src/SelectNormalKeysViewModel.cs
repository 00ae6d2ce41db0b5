/*
 * The constructor forwards its three dependencies to SelectKeysViewModel, so the normal keys popup
 * gets all its commands and key view from that base.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Declares no members of its own and is limited to T derived from KeyBase.
    /// </summary>
    public class SelectNormalKeysViewModel<T> : SelectKeysViewModel<T> where T : KeyBase
    {

        public SelectNormalKeysViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler, addKeyContext)
        {

        }
    }
}
