using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	/// <summary>
	/// Event to show Generate QR Code Dialog
	/// </summary>
	public class ShowGenerateQRCodeRequestEvent: CompositePresentationEvent<GenerateQRCodeContext>
	{

	}
}
