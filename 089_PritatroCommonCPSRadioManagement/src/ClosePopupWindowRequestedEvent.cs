using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Close Popup Window Requested Event Public Class.
    /// </summary>
    public class ClosePopupWindowRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
