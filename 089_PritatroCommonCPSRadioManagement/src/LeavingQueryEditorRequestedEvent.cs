using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// It represents the event for Leaving Query Editor Requested Event .
    /// </summary>
    public class LeavingQueryEditorRequestedEvent : CompositePresentationEvent<LeaveQueryEditorConfirmationContext>
    {
    }
}
