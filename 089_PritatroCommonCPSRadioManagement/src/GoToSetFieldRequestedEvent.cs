using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Jump to Set(Data Card) view Requested Event Public Class.
    /// </summary>
    public class GoToSetFieldRequestedEvent : CompositePresentationEvent<object[]>
    {
    }
}
