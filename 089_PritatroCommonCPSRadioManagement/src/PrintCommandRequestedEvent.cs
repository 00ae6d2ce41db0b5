using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: PrintCommandRequestedEvent.
    /// This represents the Print Command Requested Event Public Class.
    /// </summary>
    public class PrintCommandRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
