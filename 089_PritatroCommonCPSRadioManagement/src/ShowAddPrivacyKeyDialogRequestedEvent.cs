namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	/// <summary>
	/// Payload is the new privacy key; the dialog works on the shared context.
	/// </summary>
	public class ShowAddPrivacyKeyDialogRequestedEvent : CompositePresentationEvent<AddPrivacyKeyContext> {
	}
}
