using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select Configuration To Copy Sets From Dialog Request Event Public Class.
    /// </summary>
    public class ShowSelectConfigurationForCopySetsFromDialogRequestEvent : CompositePresentationEvent<CopySetsFromConfigurationContext>
    {
    }
}
