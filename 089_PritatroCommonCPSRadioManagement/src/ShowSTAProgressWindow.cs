/*
 * Prism event asking for the STA progress window, with a ProgressContext payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowSTAProgressWindow : CompositePresentationEvent<ProgressContext>
	{
	}
}
