using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: ShowMoveDeviceDialogRequestedEvent.
    /// This represents the Show Move Device Dialog Requested Event Public Class.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/MoveDeviceContext"/>
    public class ShowMoveDeviceDialogRequestedEvent : CompositePresentationEvent<MoveDeviceContext>
    {
    }
}
