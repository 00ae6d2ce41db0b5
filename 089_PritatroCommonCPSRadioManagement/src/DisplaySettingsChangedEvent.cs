/*
 * Prism event published with a plain EventArgs payload when display settings change.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class DisplaySettingsChangedEvent : CompositePresentationEvent<EventArgs>
	{
	}
}
