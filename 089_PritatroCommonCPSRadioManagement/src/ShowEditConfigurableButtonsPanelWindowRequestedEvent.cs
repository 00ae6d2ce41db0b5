/*
 * Prism event asking for the edit-configurable-buttons panel window; its payload is an untyped
 * object.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowEditConfigurableButtonsPanelWindowRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
