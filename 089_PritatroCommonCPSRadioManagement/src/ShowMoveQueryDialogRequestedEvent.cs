using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Move Query Dialog Requested Event.
    /// </summary>
    public class ShowMoveQueryDialogRequestedEvent : CompositePresentationEvent<MoveQueryContext>
    {
    }
}
