/*
 * Prism event asking for the system access key QR code dialog and passing a
 * ShowSystemAccessKeyQRCodeContext payload to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowSystemAccessKeyQRCodeDialogRequestedEvent : CompositePresentationEvent<ShowSystemAccessKeyQRCodeContext>
	{
	}
}
