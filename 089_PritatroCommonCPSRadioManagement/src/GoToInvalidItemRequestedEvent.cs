/*
 * Prism event carrying the RfGuiPath of the invalid item that subscribers should go to.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class GoToInvalidItemRequestedEvent : CompositePresentationEvent<RfGuiPath>
	{
	}
}
