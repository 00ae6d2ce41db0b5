using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Save Set Confirmation Dialog Requested Event Public Class.
    /// </summary>
    public class ShowSaveSetConfirmationDialogRequestedEvent : CompositePresentationEvent<SaveSetConfirmationContext>
    {
    }
}
