namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	/// <summary>
	/// Payload is the firmwares to import; the dialog works on the shared context.
	/// </summary>
	public class ShowImportPCRFirmwaresDialogRequestedEvent : CompositePresentationEvent<ImportPCRFirmwaresContext> {
	}
}
