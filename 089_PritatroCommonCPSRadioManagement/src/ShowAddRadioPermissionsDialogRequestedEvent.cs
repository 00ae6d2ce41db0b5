/*
 * Prism event asking for the add-radio-permissions dialog and passing an
 * AddRadioPermissionsContext payload to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowAddRadioPermissionsDialogRequestedEvent : CompositePresentationEvent<AddRadioPermissionsContext>
	{
	}
}
