/*
 * Prism event asking for the CPS about view, with an untyped object payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;

	public class ShowCpsAboutViewRequestedEvent : CompositePresentationEvent<object> { }
}
