/*
 * Validates a password for an enhanced device and tracks the remaining attempts. It tries the
 * master password first and then the radio's own password. The constructor requires PCRDeviceInfo
 * and Context.Status, so the other methods can use them without null checks. IsPasswordRequired
 * checks whether the device's policy covers the current operation. CanTryPassword and
 * PasswordConfirmed update the shared PasswordContext, whose Valid, ExceptionMessage and Status
 * fields are changed through the base class and the remaining-attempts helper.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Microsoft.Practices.Prism.Commands;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    /// <summary>
    /// Validate password for enhanced device.
    /// </summary>
    internal class PcrPasswordHandlerForEnhancedDevice : PcrPasswordHandlerForDevice, IPasswordHandler
    {
        public PcrPasswordHandlerForEnhancedDevice(PasswordContext passwordContext,
            UserOperationType radioOperation, ICpsOperation cpsOperation = null, IRemainingAttempts remainingAttempts = null)
            : base(passwordContext, radioOperation, cpsOperation, remainingAttempts)
        {
            // Checked at construction, so an instance never exists without device info and status.
            this.ValidateContext();
        }

        private void ValidateContext()
        {
            if (this.PCRDeviceInfo == null)
            {
                throw "{0}: {1}".CurrentClassWrapLegacyExceptionFactory(CpsCommonErrorCodes.ArgumentNullException,
                    "PCRDeviceInfo");
            }
            if (this.Context.Status == null)
            {
                throw "{0}: {1}".CurrentClassWrapLegacyExceptionFactory(CpsCommonErrorCodes.ArgumentNullException,
                    "Status");
            }
        }

        public bool IsPasswordRequired()
        {
            // The device's password policy selects a set of operations from PolicyMap. A password
            // is required only when RadioOperation is in that set.
            return PolicyMap[this.PCRDeviceInfo.PasswordStatus.Policy].Contains(this.RadioOperation);
        }

        public bool CanTryPassword()
        {
            var result = this.CanTryPasswordBase();

            // With no password entered, the remaining-attempts warning is still updated so the
            // user sees how many tries are left.
            if (!result)
            {
                this.RemainingAttempts.UpdateWarningMessage(this.Context);
            }

            return result;
        }

        public void PasswordConfirmed(DelegateCommand callback)
        {
            var passwordValid = false;
            // The master password is checked first. When it matches, the radio's own password is
            // not checked and the attempt count is not changed.
            if (this.CpsOperation.ValidateMasterPassword(this.Context.Password, this.PCRDeviceInfo))
            {
                // When the radio reports zero or fewer attempts left, the success is recorded as a
                // master-password unlock.
                if (this.Context.Status.RemainingAttempts <= 0)
                {
                    this.Context.UsingMasterPassword = true;
                }
                this.Context.Status.IsPasswordValidationSuccess = true;
            }
            else
            {
                // Otherwise the entered password is hashed using the device's password status, and
                // that hash is checked against the radio.
                var passwordHash = this.CpsOperation.GeneratePasswordHash(this.Context.Password, this.PCRDeviceInfo.PasswordStatus);
                var passwordStatusResult = CommunicationClient.ValidateLocalPassword(this.PCRDeviceInfo, passwordHash);
                // A null result counts as a failed check and leaves RemainingAttempts as it was. A
                // non-null result supplies both the outcome and the radio's new attempt count.
                if (passwordStatusResult == null)
                {
                    this.Context.Status.IsPasswordValidationSuccess = false;
                }
                else
                {
                    this.Context.Status.IsPasswordValidationSuccess = passwordStatusResult.IsPasswordValidationSuccess;
                    this.Context.Status.RemainingAttempts = passwordStatusResult.RemainingAttempts;
                }
            }

            passwordValid = this.Context.Status.IsPasswordValidationSuccess;
            // The audit line joins eight fields, separated by a semicolon and a tab, from the
            // context and the operation. It is logged before the outcome is applied.
            var auditLog = string.Format(CultureInfo.InvariantCulture,
                "{0};" + "\t{1};" + "\t{2};" + "\t{3};" + "\t{4};" + "\t{5};" + "\t{6};" + "\t{7}",
                $"Password Validation Success: {this.Context.Status.IsPasswordValidationSuccess}",
                "Model Number: " + this.Context.Device.ModelNumber,
                "Serial Number: " + this.Context.Device.SerialNumber,
                "Codeplug Version: " + this.Context.Device.CodeplugVersion,
                "PcrPasswordHandlerForDevice",
                $"Radio Operation: {this.RadioOperation}",
                $"Remaining Attempts: {this.Context.Status.RemainingAttempts}",
                $"Password Policy: {this.Context.Status.Policy}");
            Logger.EventInfo(auditLog);
            // Sets Context.Valid, clears or sets the failure message, and runs the callback only
            // on success.
            DoPasswordConfirmed(passwordValid, callback);
            // Runs after DoPasswordConfirmed has set the failure message, so the
            // remaining-attempts text is appended to it rather than overwritten.
            if (!passwordValid)
            {
                this.RemainingAttempts.UpdateWarningMessage(this.Context);
            }
        }
    }
}
