/*
 * Prism event asking for the update log setting view, with a LogSetting payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

	public class ShowUpdateLogSettingRequestedEvent : CompositePresentationEvent<LogSetting> { }
}
