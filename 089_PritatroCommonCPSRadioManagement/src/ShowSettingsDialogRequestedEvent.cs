namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	/// <summary>
	/// Payload is the settings to show and save; the dialog works on the shared context.
	/// </summary>
	public class ShowSettingsDialogRequestedEvent : CompositePresentationEvent<SettingsContext> {
	}
}
