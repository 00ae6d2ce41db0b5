/*
 * Prism event asking for the startup notification dialog, with a Prism InteractionRequest
 * Notification payload.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;


namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowStartUpNotificationDialogRequestedEvent : CompositePresentationEvent<Notification>
	{
	}
}
