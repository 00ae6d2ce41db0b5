/*
 * Picks the ISroAutoCorrectRadioIdentity implementation for the running PAC. For PCR it returns a
 * new PcrsroAutoCorrectRadioIdentity on each call; any other identifier throws
 * LegacyCommonException with PAC_CONFIG_ERROR and names the identifier.
 */
using Pritatro.Common.LegacyCustomException;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.SingleRadioOperation
{
    public static class SroAutoCorrectRadioIdentityFactory
    {
        public static ISroAutoCorrectRadioIdentity GetInstance()
        {
            if (Global.RuntimeInfo.PACIdentifier == Global.PACIdentifier.PCR)
            {
                return new PcrsroAutoCorrectRadioIdentity();
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.PAC_CONFIG_ERROR,
                                               string.Format(CultureInfo.InvariantCulture, "PAC: {0}", Global.RuntimeInfo.PACIdentifier));
            }
        }
    }
}
