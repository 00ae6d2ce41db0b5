using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Update Active Node For Set Treeview Requested Event Public Class.
    /// </summary>
    ///<seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/Set"/>
    public class UpdateActiveNodeForSetTreeViewRequestedEvent : CompositePresentationEvent<UpdateActiveNodeForSetTreeViewRequestedEventParam>
    {
    }
    /// <summary>
    /// This represents the Update Active Node For Set Tree View Requested Event Param Public Class.
    /// </summary>
    ///<seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/Set"/>
    public class UpdateActiveNodeForSetTreeViewRequestedEventParam
    {
        /// <summary>
        /// Gets or sets the Active Set.
        /// </summary>
        public Set ActiveSet { get; set; }

        /// <summary>
        /// Gets or sets the WithSelect. The default true.
        /// </summary>
        public bool WithSelect { get; set; } = true;
    }
}
