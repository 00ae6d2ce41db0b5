/*
 * Prism event asking to show radio identity, with a ProgramDeviceContext payload.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowRadioIdentityRequestEvent : CompositePresentationEvent<ProgramDeviceContext>
	{
	}
}
