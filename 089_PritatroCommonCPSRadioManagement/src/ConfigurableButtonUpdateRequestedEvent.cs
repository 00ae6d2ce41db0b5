/*
 * Prism event asking for a configurable-button update, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ConfigurableButtonUpdateRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
