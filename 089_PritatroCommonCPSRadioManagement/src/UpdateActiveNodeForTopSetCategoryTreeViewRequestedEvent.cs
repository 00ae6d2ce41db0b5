using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Update Active Node For Top Set Category Treeview Requested Event Public Class.
    /// </summary>
    ///<seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/SetCategory"/>
    public class UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent : CompositePresentationEvent<SetCategory>
    {
    }
}
