using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: ShowRegistRCMLicenseDialogRequestedEvent.
    /// This represents the Show Register RCM License Dialog Requested Event PublicClass.
    /// </summary>
    public class ShowRegistRCMLicenseDialogRequestedEvent : CompositePresentationEvent<RegisterCapacityMaxLicenseContext>
    {
    }
}
