/*
 * Prism event asking for the CPS pre-shared keys view, with a string payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;

	public class ShowCpsPreSharedKeysRequestedEvent : CompositePresentationEvent<string>
	{
	}
}
