using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Append Info to Source Of Navigation Path Requested Event Public Class.
    /// </summary>
    public class AppendInfoToNavigationPathRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
