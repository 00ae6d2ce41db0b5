using System;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// Event that cancels navigating to set detail view when leaving Home view while Home view is unsaved. (used together with NavigateToMainModuleCouldCancelEvent)
	/// </summary>
	public class LeavingHomeSetCancelledEvent : CompositePresentationEvent<String>
	{
	}
}
