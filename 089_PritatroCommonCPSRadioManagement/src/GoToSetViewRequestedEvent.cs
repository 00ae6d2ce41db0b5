using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the source of displaying the Sets tree view associated events Public Class.
    /// </summary>
    public class GoToSetViewRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
