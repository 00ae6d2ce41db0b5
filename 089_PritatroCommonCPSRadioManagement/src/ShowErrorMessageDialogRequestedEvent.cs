/*
 * Prism event asking for the error message dialog, with an ErrorMessageContext payload for
 * subscribers.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowErrorMessageDialogRequestedEvent : CompositePresentationEvent<ErrorMessageContext>
	{
	}
}
