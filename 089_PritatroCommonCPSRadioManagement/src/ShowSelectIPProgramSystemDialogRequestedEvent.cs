using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select IPProgram System Dialog Requested Event Public Class.
    /// </summary>
    public class ShowSelectIPProgramSystemDialogRequestedEvent : CompositePresentationEvent<SelectIPProgramSystemContext>
    {
    }
}
