/*
 * Prism event asking for the CPS app license view, with an untyped payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;

	public class ShowCpsAppLicenseViewRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
