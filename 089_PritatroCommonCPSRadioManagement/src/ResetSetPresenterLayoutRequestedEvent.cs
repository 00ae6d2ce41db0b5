/*
 * Prism event asking for the set presenter layout to be reset; its payload is untyped.
 */
using Microsoft.Practices.Prism.Events;
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ResetSetPresenterLayoutRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
