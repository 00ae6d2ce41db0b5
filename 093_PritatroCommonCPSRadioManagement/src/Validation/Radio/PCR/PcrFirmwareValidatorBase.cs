/*
 * Holds the state that firmware validators share: the radio's working codeplug, and a server
 * accessor taken from the provider. Subclasses implement Validate on top of these two fields.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    public abstract class PcrFirmwareValidatorBase : IPcrFirmwareValidator
    {
        protected internal MatrixCodeplug _radioWorkingCodeplug;
        protected internal IServerAccessor _serverAccessor;

        public abstract void Validate();

        protected PcrFirmwareValidatorBase(
            Pritatro.CommonCPS.RadioManagement.SharedServices.IServerAccessorProvider serverAccessorProvider,
            MatrixCodeplug radioWorkingCodeplug)
        {
            _radioWorkingCodeplug = radioWorkingCodeplug;
            // The provider is asked for an accessor once, at construction. Every Validate call on
            // this validator reuses that accessor.
            _serverAccessor = serverAccessorProvider.GetInstance();
        }
    }
}
