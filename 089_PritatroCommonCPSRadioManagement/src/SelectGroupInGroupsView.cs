/*
 * Prism event carrying the Group that should be selected in the groups view.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events {
    public class SelectGroupInGroupsView : CompositePresentationEvent<Group>
    {
    }
}
