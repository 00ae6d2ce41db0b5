using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// This event asks to enable main view
	/// </summary>
	public class EnableMainViewEvent : CompositePresentationEvent<object>
	{
	}
}
