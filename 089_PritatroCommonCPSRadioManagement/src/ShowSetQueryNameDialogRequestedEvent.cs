using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Set Query Name Dialog Requested Event Public Class. 
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/QueryEditorContext"/>
    public class ShowSetQueryNameDialogRequestedEvent : CompositePresentationEvent<QueryEditorContext>
    {
    }
}
