using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Rename Query Group Requested Event Public Class.
    /// </summary>
    public class RenameQueryGroupRequestedEvent : CompositePresentationEvent<QueryGroup>
    {
    }
}
