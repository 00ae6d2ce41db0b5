/*
 * Prism event carrying a SetCategory so that, after a cancel, the active node of the top
 * set-category tree view gets updated.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
    using Microsoft.Practices.Prism.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class UpdateActiveNodeForTopSetCategoryTreeViewRequestedAfterCancelEvent : CompositePresentationEvent<SetCategory> { }
}
