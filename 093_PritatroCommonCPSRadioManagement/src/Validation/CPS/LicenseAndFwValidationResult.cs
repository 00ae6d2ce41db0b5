/*
 * Carries the result of a license and firmware check: whether it passed, an optional Cps2Exception
 * with its flag, whether a license or firmware update is needed, and a message.
 */
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    public class LicenseAndFwValidationResult
    {
        public bool Valid { get; set; }

        public bool HasValidationException { get; set; }

        public Cps2Exception ValidationException { get; set; }

        public bool NeedRegisterLicense { get; set; }

        public bool NeedUpdateFw { get; set; }

        public string NotificationMessage { get; set; }
    }
}
