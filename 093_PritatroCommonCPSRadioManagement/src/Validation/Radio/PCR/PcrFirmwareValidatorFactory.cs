/*
 * Picks the firmware validator by deployment. When RadioCentral is set, the cloud validator is
 * built. Otherwise the local validator is built, and it also receives the radio for its
 * demo-series check.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    internal static class PcrFirmwareValidatorFactory
    {
        public static PcrFirmwareValidatorBase BuildValidator(IServerAccessorProvider serverAccessorProvider, MatrixCodeplug radioWorkingCodeplug, Server.EntityModel.Radio radio)
        {
            if (RuntimeInfo.RadioCentral)
            {
                // The radio argument is not passed on in this branch.
                return new PcrCloudFirmwareValidator(serverAccessorProvider, radioWorkingCodeplug);
            }

            return new PcrFirmwareValidator(serverAccessorProvider, radioWorkingCodeplug, radio);
        }
    }
}
