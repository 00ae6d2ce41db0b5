/*
 * Prism event asking for the groups tree to refresh, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events {
    public class RefreshGroupsTree : CompositePresentationEvent<object> {
    }
}
