using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Report Information Requested Event Public Class.
    /// </summary>
    public class ReportInformationRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
