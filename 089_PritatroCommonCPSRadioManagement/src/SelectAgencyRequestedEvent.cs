/*
 * Prism event asking for agency selection and passing a SelectAgencyContext payload to
 * subscribers.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class SelectAgencyRequestedEvent : CompositePresentationEvent<SelectAgencyContext> { }
}
