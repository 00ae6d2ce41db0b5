/*
 * Prism event asking for the edit symmetric key dialog, with an EditSymmetricKeyContext payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowEditSymmetricKeyDialogRequestedEvent : CompositePresentationEvent<EditSymmetricKeyContext> {
	}
}
