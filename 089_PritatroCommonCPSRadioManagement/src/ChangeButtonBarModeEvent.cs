/*
 * Prism event whose ButtonBarModeEnum payload gives subscribers the button bar mode to switch to.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ChangeButtonBarModeEvent : CompositePresentationEvent<ButtonBarModeEnum>
	{
	}
}
