/*
 * Prism event carrying a string-to-string dictionary when the active view changes.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ActiveViewChangedEvent : CompositePresentationEvent<Dictionary<string, string>>
	{
	}
}
