using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the source of Popupwindow associated events Public Class.
    /// </summary>
    public class PopupWindowClosedEvent : CompositePresentationEvent<string>
    {
    }
}
