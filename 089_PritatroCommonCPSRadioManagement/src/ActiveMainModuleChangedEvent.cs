using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Active Main Module Changed Event Public Class.
    /// </summary>
    public class ActiveMainModuleChangedEvent : CompositePresentationEvent<string>
    {
    }
}
