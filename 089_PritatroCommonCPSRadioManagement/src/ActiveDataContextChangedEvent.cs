using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Active Data Context Changed Event Public Class.
    /// </summary>
    public class ActiveDataContextChangedEvent : CompositePresentationEvent<object>
    {
    }
}
