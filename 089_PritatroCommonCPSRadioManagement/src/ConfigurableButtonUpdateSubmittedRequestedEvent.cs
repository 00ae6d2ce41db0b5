/*
 * Prism event signalling that a configurable-button update was submitted; its payload is an
 * untyped object.
 */
using Microsoft.Practices.Prism.Events;
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ConfigurableButtonUpdateSubmittedRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
