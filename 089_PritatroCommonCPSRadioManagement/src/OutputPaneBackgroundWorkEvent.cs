/*
 * Prism event pairing a DockPanelNames key with an OutputPaneBackgroundWorkStatus value, so
 * subscribers learn which output pane's background work changed and to what status.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class OutputPaneBackgroundWorkEvent : CompositePresentationEvent<KeyValuePair<DockPanelNames, OutputPaneBackgroundWorkStatus>>
	{
	}
}
