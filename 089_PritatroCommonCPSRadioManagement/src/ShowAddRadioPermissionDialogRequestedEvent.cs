/*
 * Prism event asking for the add-radio-permission dialog; its payload is an untyped object.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowAddRadioPermissionDialogRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
