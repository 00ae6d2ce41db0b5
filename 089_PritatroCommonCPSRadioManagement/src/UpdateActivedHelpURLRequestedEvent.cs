using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Update Actived Help URL Requested Event Public Class. 
    /// </summary>
    public class UpdateActivedHelpURLRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
