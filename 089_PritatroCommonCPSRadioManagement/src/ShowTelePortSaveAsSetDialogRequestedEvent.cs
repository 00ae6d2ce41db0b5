using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Asks for the save-as dialog of a set edited outside a configuration (tele-port mode).
    /// </summary>
    public class ShowTelePortSaveAsSetDialogRequestedEvent : CompositePresentationEvent<SaveAsSetContext>
    {
    }
}
