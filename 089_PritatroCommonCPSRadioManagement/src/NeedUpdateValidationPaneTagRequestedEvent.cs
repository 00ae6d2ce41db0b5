/*
 * Prism event whose DockPanelNames payload names the pane whose validation tag needs updating.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class NeedUpdateValidationPaneTagRequestedEvent : CompositePresentationEvent<DockPanelNames>
	{
	}
}
