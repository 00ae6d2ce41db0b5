using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Request Choose Set Type Dialog Event Public Class.
    /// </summary>
    public class ShowChooseSetTypeDialogRequestedEvent : CompositePresentationEvent<AddSetWithWeakTypeContext>
    {
    }
}
