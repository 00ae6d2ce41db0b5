/*
 * Handles the change key view password dialog in three modes taken from a
 * ChangeKeyViewPasswordContext. In Normal mode the stored hash is returned unchanged. In Change
 * mode the typed current password is checked against the stored hash and the hash of the new
 * password is returned. In any other mode, Remove included, the same check runs and string.Empty
 * is returned in place of a hash. CanExecute gates each mode on its own inputs.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class ChangeKeyViewPasswordCommand : PasswordCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var changeKeyViewPasswordContext = paras[0] as ChangeKeyViewPasswordContext;

            if (changeKeyViewPasswordContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "ChangeKeyViewPasswordContext");
            }

            // Normal needs no input, so it is always enabled. Change needs both new-password
            // fields to be free of validation errors. Remove depends on a flag the caller passes
            // in. Any other mode is disabled.
            switch (changeKeyViewPasswordContext.OperationMode)
            {
                case ChangeKeyViewPasswordMode.Normal: return true;
                case ChangeKeyViewPasswordMode.Change:
                    return string.IsNullOrEmpty(changeKeyViewPasswordContext.NewKeyViewPassword.PasswordValueError)
                           && string.IsNullOrEmpty(changeKeyViewPasswordContext.ConfirmNewKeyViewPassword.PasswordValueError);
                case ChangeKeyViewPasswordMode.Remove:
                    {
                        // A second parameter that is missing or not a bool throws rather than
                        // returning false. When it is present, its value is returned as is.
                        return paras.Length >= 2 && paras[1] is bool allowRemoveKeyViewPassword
                            ? allowRemoveKeyViewPassword
                            : throw new LegacyCommonException(CommonErrorCode.NullArgument, "AllowRemoveKeyViewPassword");
                    }
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var changeKeyViewPasswordContext = paras[0] as ChangeKeyViewPasswordContext;

            if (changeKeyViewPasswordContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "ChangeKeyViewPasswordContext");
            }

            // The switch has no Remove case, so Remove falls into the default branch together with
            // any other mode.
            switch (changeKeyViewPasswordContext.OperationMode)
            {
                case ChangeKeyViewPasswordMode.Normal: return changeKeyViewPasswordContext.CurrentKeyViewPasswordHash;
                case ChangeKeyViewPasswordMode.Change:
                    {
                        CheckPassword(changeKeyViewPasswordContext);

                        return PreparePasswordHash(changeKeyViewPasswordContext.NewKeyViewPassword.PasswordValue);
                    }
                // CheckPassword runs first, so a wrong current password throws before any empty
                // hash is returned.
                default:
                    {
                        CheckPassword(changeKeyViewPasswordContext);

                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Hashes the typed current password and compares it with the stored hash using
        /// string.Equals, which is ordinal and case-sensitive. Any mismatch throws
        /// InvalidKeyViewPassword.
        /// </summary>
        private void CheckPassword(ChangeKeyViewPasswordContext changeKeyViewPasswordContext)
        {
            if (!changeKeyViewPasswordContext.CurrentKeyViewPasswordHash.Equals(
                PreparePasswordHash(changeKeyViewPasswordContext.ProvidedCurrentKeyViewPassword.PasswordValue)))
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidKeyViewPassword);
            }
        }
    }
}
