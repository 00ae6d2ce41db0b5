using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Choose Query Type Dialog Request Event. 
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/QueryEditorContext"/>
    public class ShowChooseQueryTypeDialogRequestEvent : CompositePresentationEvent<QueryEditorContext>
    {
    }
}
