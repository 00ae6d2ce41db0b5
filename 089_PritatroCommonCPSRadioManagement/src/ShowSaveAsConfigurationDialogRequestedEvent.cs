using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// This event is the request for showing the "Save As Configuration" dialog
	/// </summary>
	public class ShowSaveAsConfigurationDialogRequestedEvent: CompositePresentationEvent<SaveAsConfigurationContext>
	{
	}
}
