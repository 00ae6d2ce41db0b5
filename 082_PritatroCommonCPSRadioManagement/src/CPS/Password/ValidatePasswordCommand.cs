/*
 * Validates a password entered in a PasswordContext by letting the password validator pick a
 * handler for it. CanExecute asks that handler whether a try is allowed, and ExecuteCmd passes the
 * callback to the handler's PasswordConfirmed.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    internal class ValidatePasswordCommand : CpsCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Missing arguments throw instead of returning false. The first argument must be a
            // PasswordContext, or the cast throws.
            if (paras == null || paras.Length < 1)
            {
                throw "{0}: {1}".CurrentClassWrapLegacyExceptionFactory(CpsCommonErrorCodes.ArgumentException,
                    "CanExecute");
            }
            var context = (PasswordContext)paras[0];
            var handler = CpsInternalInstances.PasswordValidator.CreateHandler(context);
            // When no handler exists for the context, the password cannot be tried.
            return handler != null && handler.CanTryPassword();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // ExecuteCmd needs both the context and a DelegateCommand callback, which the handler
            // receives for use after validation.
            if (paras.Length < 2)
            {
                throw "{0}: {1}".CurrentClassWrapLegacyExceptionFactory(CpsCommonErrorCodes.ArgumentException,
                    "ExecuteCmd");
            }
            var context = (PasswordContext)paras[0];
            DelegateCommand callback = (DelegateCommand)paras[1];
            var handler = CpsInternalInstances.PasswordValidator.CreateHandler(context);
            if (handler != null)
            {
                handler.PasswordConfirmed(callback);
            }

            // The outcome is reported through the context rather than the return value, which is
            // always null.
            return null;
        }
    }
}
