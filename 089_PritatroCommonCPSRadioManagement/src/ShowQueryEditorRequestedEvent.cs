using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Query Editor Requested Event Public Class.
    /// </summary>
    public class ShowQueryEditorRequestedEvent : CompositePresentationEvent<QueryEditorContext>
    {
    }
}
