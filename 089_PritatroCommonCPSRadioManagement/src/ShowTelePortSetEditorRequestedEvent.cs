using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Asks for the editor of a set edited outside a configuration (tele-port mode) to open.
    /// </summary>
    public class ShowTelePortSetEditorRequestedEvent : CompositePresentationEvent<Set>
    {
    }
}
