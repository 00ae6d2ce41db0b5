using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Copy Query Dialog Requested Event.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/QueryEditorContext"/>
    public class ShowCopyQueryDialogRequestedEvent : CompositePresentationEvent<QueryEditorContext>
    {
    }
}
