using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the End Query Grouplist Edit Mode Requested Event Public Class.
    /// </summary>
    public class EndQueryGrouplistEditModeRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
