/*
 * Decides whether opening needs a password and validates the one entered. A password passes if it
 * is the master password for the device or matches the stored hash. The outcome is logged and then
 * handed to the base class together with the callback.
 */
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    internal class PasswordHandlerForOpen : PasswordHandler, IPasswordHandler
    {
        public PasswordHandlerForOpen(PasswordContext passwordContext, ICpsOperation cpsOperation = null)
            : base(passwordContext, cpsOperation) { }

        public bool IsPasswordRequired()
        {
            // A null or empty stored hash means there is no protection, so no password prompt is
            // needed.
            return !string.IsNullOrEmpty(Context.PasswordHash);
        }

        public bool CanTryPassword()
        {
            return CanTryPasswordBase();
        }

        public void PasswordConfirmed(DelegateCommand callback)
        {
            // Because of the short-circuit, the hash is not checked once the master password is
            // accepted.
            bool validationSuccess = CpsOperation.ValidateMasterPassword(Context.Password, Context.Device) ||
                                     CpsOperation.VerifyPasswordHash(Context.Password, Context.PasswordHash);

            // The log entry joins the result text and the handler name with a semicolon and a tab.
            string info = string.Format(CultureInfo.InvariantCulture, "{0};\t{1}",
                string.Format("Password Validation Success: {0}", validationSuccess),
                "PasswordHandlerForOpen");
            Logger.EventInfo(info);

            DoPasswordConfirmed(validationSuccess, callback);
        }
    }
}
