/*
 * Prism event whose DockPanelNames payload names the docked pane to close.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class CloseDockedPaneRequestedEvent : CompositePresentationEvent<DockPanelNames>
	{
	}
}
