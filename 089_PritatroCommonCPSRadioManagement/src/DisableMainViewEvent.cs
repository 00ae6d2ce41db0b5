using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// This event asks to disable main view
	/// </summary>

	public class DisableMainViewEvent : CompositePresentationEvent<object>
	{
	}
}
