/*
 * RM-mode variant of ExceptionService and also the fallback for unrecognized modes; it keeps all
 * base message handling and only swaps the generic-error resource key.
 */
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    internal class RmExceptionService : ExceptionService
    {
        static RmExceptionService()
        {
            Instance = new RmExceptionService();
        }

        private RmExceptionService()
        {
        }

        public static RmExceptionService Instance { get; }

        protected override string GenericErrorCode => CommonErrorCode.RCM_GENERIC_ERROR.ToString();
    }
}
