/*
 * Prism event asking for the SRO error message, with an SROErrorMessageContext payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowSROErrorMessageRequestedEvent : CompositePresentationEvent<SROErrorMessageContext>
	{
	}
}
