/*
 * Prism event asking for the SRO progress dialog, with an SROProgressContext payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowSROProgressDialogRequestedEvent : CompositePresentationEvent<SROProgressContext>
	{
	}
}
