using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Apply Template to Related Radios Dialog Requested Event Public Class.
    /// </summary>
    public class ShowApplyTemplatetoRelatedRadiosDialogRequestedEvent : CompositePresentationEvent<ApplyTemplatetoRelatedRadiosContext>
    {
    }
}
