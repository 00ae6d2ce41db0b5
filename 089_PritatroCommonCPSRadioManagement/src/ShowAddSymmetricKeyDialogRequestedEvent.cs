namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	/// <summary>
	/// Payload is the new symmetric key; the dialog works on the shared context.
	/// </summary>
	public class ShowAddSymmetricKeyDialogRequestedEvent : CompositePresentationEvent<AddSymmetricKeyContext> {
	}
}
