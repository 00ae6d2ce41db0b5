using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: ShowSelectFirmwareDialogRequestedEvent.
    /// This represents the Show Select Firmware Dialog Requested Event Public Class.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/SelectFirmwareContext"/>
    public class ShowSelectFirmwareDialogRequestedEvent : CompositePresentationEvent<SelectFirmwareContext>
    {
    }
}
