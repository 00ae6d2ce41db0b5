/*
 * Prism event pairing a DockPanelNames key with an int value, reporting an item change in that
 * output pane.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class OutputPaneItemChangedEvent : CompositePresentationEvent<KeyValuePair<DockPanelNames, int>>
	{
	}
}
