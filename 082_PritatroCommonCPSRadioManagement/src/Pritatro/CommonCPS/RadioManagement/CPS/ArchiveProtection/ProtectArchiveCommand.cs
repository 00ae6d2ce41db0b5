using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Command.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.CPS.ArchiveProtection
{
    /// <summary>
    /// Turns the passwords typed in the archive protection tool into the archive's new protection
    /// hash: the hash of the new password, or null when the protection is removed. Changing or
    /// removing a password needs the current one, checked against the stored hash.
    /// </summary>
    internal class ProtectArchiveCommand : PasswordCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var context = paras[0] as ProtectArchiveContext;
            if (context == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "ProtectArchiveContext");
            }

            switch (context.ProtectArchiveMode)
            {
                case ProtectArchiveMode.NewPassword:
                    return HasNewPassword(context);
                case ProtectArchiveMode.ChangeArchivePassword:
                    return IsCurrentPasswordValid(context) && HasNewPassword(context);
                case ProtectArchiveMode.RemoveArchivePassword:
                    return IsCurrentPasswordValid(context);
                default:
                    return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = (ProtectArchiveContext)paras[0];
            // A null hash makes UpdateArchivePasswordCommand remove the protection.
            if (context.ProtectArchiveMode == ProtectArchiveMode.RemoveArchivePassword)
            {
                return null;
            }

            return PreparePasswordHashBytes(context.NewPassword.PasswordValue);
        }

        private static bool HasNewPassword(ProtectArchiveContext context)
        {
            return !string.IsNullOrEmpty(context.NewPassword?.PasswordValue);
        }

        /// <summary>
        /// The typed current password goes through the same hashing as the stored hash.
        /// </summary>
        private bool IsCurrentPasswordValid(ProtectArchiveContext context)
        {
            if (context.CurrentPasswordHash == null || string.IsNullOrEmpty(context.CurrentPassword?.PasswordValue))
            {
                return false;
            }

            return context.CurrentPasswordHash.SequenceEqual(PreparePasswordHashBytes(context.CurrentPassword.PasswordValue));
        }
    }
}
