using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// Payload is the name to navigate to, followed by its navigation parameters.
	/// </summary>
	public class NavigateToViewRequestedEvent : CompositePresentationEvent<string>
	{
	}
}
