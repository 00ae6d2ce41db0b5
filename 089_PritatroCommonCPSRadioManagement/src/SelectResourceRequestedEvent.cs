using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{

    /// <summary>
    /// This represents the Select Resource Requested Event Public Class.
    /// </summary>
    public class SelectResourceRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
