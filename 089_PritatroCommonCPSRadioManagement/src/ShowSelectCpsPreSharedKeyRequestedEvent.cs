/*
 * Prism event asking for the select CPS pre-shared key dialog, with a CpsSelectPreSharedKeyContext
 * payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
    using Microsoft.Practices.Prism.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class ShowSelectCpsPreSharedKeyRequestedEvent : CompositePresentationEvent<CpsSelectPreSharedKeyContext> { }
}
