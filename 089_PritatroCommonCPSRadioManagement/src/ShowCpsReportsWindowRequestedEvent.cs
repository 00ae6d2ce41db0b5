/*
 * Prism event asking for the CPS reports window, with a CpsReportsContext payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowCpsReportsWindowRequestedEvent : CompositePresentationEvent<CpsReportsContext>
	{
	}
}
