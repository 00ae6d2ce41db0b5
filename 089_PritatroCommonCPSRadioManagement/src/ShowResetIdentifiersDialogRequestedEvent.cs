using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace  Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Reset Identifiers Requested Event Public Class.
    /// </summary>
    public class ShowResetIdentifiersDialogRequestedEvent : CompositePresentationEvent<ResetIdentifiersContext>
    {
    }
}
