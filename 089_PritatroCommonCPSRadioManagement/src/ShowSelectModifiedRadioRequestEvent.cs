using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select Modified Radio Request Event Public Class
    /// </summary>
    public class ShowSelectModifiedRadioRequestEvent : CompositePresentationEvent<SelectModifiedRadioContext>
    {
    }
}
