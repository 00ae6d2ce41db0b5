/*
 * Prism event asking for the configuration name to be updated; its payload is untyped.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class UpdateConfigurationNameRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
