using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This event is request for changing technology type for given fgstId etc.
    /// </summary>
    public class ChangeTechnologyRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
