using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select Set To Copy Sets From Dialog Request Event Public Class
    /// </summary>
    public class ShowSelectSetsForCopySetsFromDialogRequestEvent : CompositePresentationEvent<CopySetsFromConfigurationContext>
    {
    }
}
