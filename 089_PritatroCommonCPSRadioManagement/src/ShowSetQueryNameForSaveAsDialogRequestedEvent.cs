using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Set Query Name For Saving As Dialog Requested Event Public Class.
    /// </summary>
    public class ShowSetQueryNameForSaveAsDialogRequestedEvent : CompositePresentationEvent<QueryEditorContext>
    {
    }
}
