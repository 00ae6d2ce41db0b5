using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Refresh Sets Tree View Requested Event Public Class.
    /// </summary>
    public class RefreshSetsTreeViewRequestedEvent : CompositePresentationEvent<SetCategory>
    {
    }
}
