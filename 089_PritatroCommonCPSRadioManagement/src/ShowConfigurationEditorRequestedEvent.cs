using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Configuration Editor Requested Event Public Class.
    /// </summary>
    public class ShowConfigurationEditorRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
