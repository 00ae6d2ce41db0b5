/*
 * Prism event asking for a refresh of the shareable set permission view; its payload is untyped.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class RefreshShareableSetPermissionViewRequestedEvent : CompositePresentationEvent<object>
	{
    }
}
