using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// This event is used to indicate a view has changed
	/// </summary>
	public class NavigateToViewChangedEvent : CompositePresentationEvent<string>
	{
	}
}
