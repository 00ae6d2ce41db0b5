using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Confirmation Dialog Requested Event Public Class.
    /// </summary>
    public class ShowConfirmationDialogRequestedEvent : CompositePresentationEvent<Confirmation>
    {
    }
}
