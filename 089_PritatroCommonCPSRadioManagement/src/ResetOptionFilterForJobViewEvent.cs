using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Reset Option Filter For Job View Event Public Class.
    /// </summary>
    public class ResetOptionFilterForJobViewEvent : CompositePresentationEvent<bool>
    {
    }
}
