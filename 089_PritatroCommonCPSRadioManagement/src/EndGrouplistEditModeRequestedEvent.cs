using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the End Grouplist Edit Mode Event Public Class.
    /// </summary>
    public class EndGrouplistEditModeRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
