/*
 * Prism event asking for navigation to the radio view, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class GoToRadioViewRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
