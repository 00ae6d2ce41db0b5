/*
 * Prism event asking for the CPS Lite startup disclaimer view and passing a
 * CpsLiteStartupDisclaimerSetting payload to subscribers.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class ShowCpsLiteStartupDisclaimerViewRequestedEvent : CompositePresentationEvent<CpsLiteStartupDisclaimerSetting> {
    }
}
