/*
 * Prism event asking for the password dialog, with a PasswordContext payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowPasswordDialogRequestedEvent : CompositePresentationEvent<PasswordContext>
	{
	}
}
