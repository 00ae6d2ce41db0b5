using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Help Window Requested Event Public Class. 
    /// </summary>
    public class ShowHelpWindowRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
