using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Rename Group Dialog Requested Event Public Class.
    /// </summary>
    public class RenameGroupRequestedEvent : CompositePresentationEvent<Group>
    {
    }
}
