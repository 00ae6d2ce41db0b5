using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select Set Dialog For DataMining Requested Event Public Class.
    /// </summary>
    public class ShowSelectSetDialogForDataMiningRequestedEvent : CompositePresentationEvent<SelectSetForDataMiningContext>
    {
    }
}
