using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: PrintPreviewCommandRequestedEvent.
    /// This represents the Print Preview Command Requested Event Public Class.
    /// </summary>
    public class PrintPreviewCommandRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
