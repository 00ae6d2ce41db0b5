using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: PrintViewRequestedEvent.
    /// This represents the Print View Requested Event Public Class.
    /// </summary>
    public class PrintViewRequestedEvent : CompositePresentationEvent<PrintViewContext>
    {
    }
}
