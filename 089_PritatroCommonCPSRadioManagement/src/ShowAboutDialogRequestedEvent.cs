using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show About Dialog Requested Event Public Class.
    /// </summary>
    public class ShowAboutDialogRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
