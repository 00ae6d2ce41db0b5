using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Register Application License Dialog Requested Event Public Class.
    /// </summary>
    public class ShowRegisterApplicationLicenseDialogRequestedEvent : CompositePresentationEvent<RegisterApplicationLicenseContext>
    {
    }
}
