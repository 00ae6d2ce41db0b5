using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Help In Configuration View Requested Event Public Class. 
    /// </summary>
    public class ShowHelpInConfigViewRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
