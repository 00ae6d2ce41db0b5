using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    /// <summary>
    /// To handler all of password scenarios.
    /// It just does a lite logic of password management by client, and most of 
    /// the validation and process logic are implemented on secure key server side.
    /// Access secure key to validate the password and decide what to do next.
    /// </summary>
    public class PasswordHandler
    {
        protected static readonly ILog Logger = LogManager.GetLogger(LoggerName.RMCLoggerName);
        protected ICpsOperation CpsOperation;

        /// <summary>
        /// Never null once construction succeeds; derived handlers rely on this.
        /// </summary>
        protected PasswordContext Context { get; }

        protected PasswordHandler(PasswordContext passwordContext,
            ICpsOperation cpsOperation = null)
        {
            this.Context = passwordContext;
            if (this.Context == null)
            {
                throw "{0}: {1}".CurrentClassWrapLegacyExceptionFactory(CpsCommonErrorCodes.ArgumentNullException,
                    "Context");
            }

            // Without an injected operation the shared singleton is used.
            this.CpsOperation = cpsOperation ?? SharedServices.CPS.CpsOperation.Instance;
        }

        protected bool CanTryPasswordBase()
        {
            // Only a null or empty password is rejected; whitespace counts as a password.
            return !string.IsNullOrEmpty(this.Context.Password);
        }

        /// <summary>
        /// Stores the result and sets the message: clears it on success, sets the generic failure
        /// text on failure.
        /// </summary>
        protected void DoPasswordConfirmed(bool valid, DelegateCommand callback)
        {
            this.Context.Valid = valid;
            if (valid)
            {
                this.Context.ExceptionMessage = null;

                if (callback != null)
                {
                    // The callback runs only after Valid and the cleared message are set, so it
                    // sees the final state.
                    callback.Execute();
                }
            }
            else
            {
                this.Context.ExceptionMessage = Resources.PasswordValidationFails;
            }
        }
    }
}
