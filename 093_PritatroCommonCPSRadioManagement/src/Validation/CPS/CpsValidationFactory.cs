/*
 * Lazily builds one validation service and caches it for all later reads. For the PCR identifier,
 * the CPSLite flag picks the lite or the full service. Any other identifier throws.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    public static class CpsValidationFactory
    {
        private static ICpsValidationService _validationService;

        public static ICpsValidationService ValidationInstance
        {
            get
            {
                if (_validationService != null)
                {
                    return _validationService;
                }
                if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                {
                    // The choice is made on the first read, so changing RuntimeInfo flags
                    // afterwards has no effect on the cached service.
                    return _validationService =
                        RuntimeInfo.CPSLite ? new PcrCpsLiteValidationService() : new PcrCpsValidationService();
                }

                throw new NotImplementedException();
            }
        }
    }
}
