/*
 * Prism event asking for the add-licensing-devices view and passing a CpsDeviceLicenseContextBase
 * payload to subscribers.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events {
	using Microsoft.Practices.Prism.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class ShowCpsAddLicensingDevicesViewRequestedEvent : CompositePresentationEvent<CpsDeviceLicenseContextBase> {
	}
}
