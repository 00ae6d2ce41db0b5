using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: PrintViewPreviewRequestedEvent.
    /// This represents the Print View Preview Requested Event Public Class.
    /// </summary>
    public class PrintViewPreviewRequestedEvent : CompositePresentationEvent<PrintViewContext>
    {
    }
}
