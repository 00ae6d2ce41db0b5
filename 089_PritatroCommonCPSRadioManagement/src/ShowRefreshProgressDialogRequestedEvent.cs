/*
 * Prism event asking for the refresh progress dialog, with a ProgressContext payload for
 * subscribers.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
    using Microsoft.Practices.Prism.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class ShowRefreshProgressDialogRequestedEvent : CompositePresentationEvent<ProgressContext> { }
}
