using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// This event is the request for showing the "Save Template Configuration" dialog
	/// </summary>
	public class ShowSaveTempConfigurationDialogRequestedEvent: CompositePresentationEvent<SaveTempConfigurationContext>
	{
	}
}
