/*
 * Internal Prism event asking for the add-shareable-set-permission dialog, with an untyped
 * payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	internal class ShowAddShareableSetPermissionDialogRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
