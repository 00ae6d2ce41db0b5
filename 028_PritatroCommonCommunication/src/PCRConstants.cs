/*
 * Numeric codes for why a session ended and why a factory reset happened. Each enum starts at 10.
 */
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    public enum TerminationReasonCode
    {
        JobComplete = 10,
        SessionAbort = 11,
        InactivityTimerExpired = 12,
        FactoryReset = 13,
        HaveNoJob = 14
    }

    public enum FactorResetReasonCode
    {
        AdminFactoryReset = 10,
    }
}
