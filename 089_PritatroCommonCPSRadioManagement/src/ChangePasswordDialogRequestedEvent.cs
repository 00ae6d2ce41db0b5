/*
 * Prism event asking for the change-password dialog and passing a ChangePasswordContext payload to
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ChangePasswordDialogRequestedEvent : CompositePresentationEvent<ChangePasswordContext>
	{
	}
}
