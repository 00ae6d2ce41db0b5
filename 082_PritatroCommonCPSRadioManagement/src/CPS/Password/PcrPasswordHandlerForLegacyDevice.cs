/*
 * Password handler for legacy PCR devices. A password is required only when the context carries an
 * XPBA GUID and the fixed User policy lists the operation, and that policy lists only Read. A
 * confirmed password is accepted if it is the master password or matches the hash derived from the
 * GUID. Each attempt is logged with device details and passed to the base confirmation, and a
 * failure updates the remaining-attempts warning.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    using global::Pritatro.Common.LogUtility;
    using Microsoft.Practices.Prism.Commands;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
    using Pritatro.CommonCPS.ResourceRepository;
    using System;
    using System.Globalization;
    using UIModels;

    /// <summary>
    /// This class is mainly to handle password logic for PCR legacy device.
    /// </summary>
    internal class PcrPasswordHandlerForLegacyDevice : PcrPasswordHandlerForDevice, IPasswordHandler
    {
        /// <summary>
        /// Computed once in the constructor. It stays null when there is no GUID, which makes
        /// IsPasswordRequired return false.
        /// </summary>
        private readonly string _xpbaPasswordHash;
        /// <summary>
        /// Fixed policy, so only Read operations can require a password.
        /// </summary>
        public static readonly PasswordPolicy PasswordPolicy = PasswordPolicy.User;

        public PcrPasswordHandlerForLegacyDevice(PasswordContext passwordContext, UserOperationType radioOperation, ICpsOperation cpsOperation = null, IRemainingAttempts remainingAttempts = null)
            : base(passwordContext, radioOperation, cpsOperation, remainingAttempts)
        {
            // Throws when the device is not PCRDeviceInfo, before any hash is generated.
            ValidateContext();

            if (Context.XpbaGuid.HasValue)
            {
                _xpbaPasswordHash = CpsOperation.GeneratePasswordHash(Context.XpbaGuid.Value);
            }
        }

        /// <summary>
        /// Validate the context
        /// </summary>
        private void ValidateContext()
        {
            if (PCRDeviceInfo == null)
            {
                throw CpsCommonErrorWrapFactory.Create(
                    CommonErrorCode.PCR_3099_GENERAL_ERROR,
                    FormattableString.Invariant($"{GetType()}: {nameof(PCRDeviceInfo)}"));
            }
        }

        /// <summary>
        /// Check whether the password is required.
        /// </summary>
        public bool IsPasswordRequired()
        {
            // For example, Read on a device with a GUID returns true, while Write returns false
            // because the User set holds only Read.
            return !string.IsNullOrEmpty(_xpbaPasswordHash)
                 && PolicyMap[PasswordPolicy].Contains(RadioOperation);
        }

        public bool CanTryPassword()
        {
            return CanTryPasswordBase();
        }

        public void PasswordConfirmed(DelegateCommand callback)
        {
            // The master password is tried first; the hash check runs only when it fails.
            var valid = CpsOperation.ValidateMasterPassword(Context.Password, PCRDeviceInfo)
                || CpsOperation.VerifyPasswordHash(Context.Password, _xpbaPasswordHash);
            // The log records only the outcome, device identifiers and operation, not the entered
            // password.
            var log = string.Format(
                CultureInfo.InvariantCulture,
                "{0};\t{1};\t{2};\t{3};\t{4};\t{5}",
                $"Password Validation Success: {valid}",
                "Model Number: " + Context.Device.ModelNumber,
                "Serial Number: " + Context.Device.SerialNumber,
                "Codeplug Version: " + Context.Device.CodeplugVersion,
                nameof(PcrPasswordHandlerForLegacyDevice),
                $"Radio Operation: {RadioOperation}");
            Logger.EventInfo(log);

            // The base class receives the result together with the callback.
            DoPasswordConfirmed(valid, callback);

            if (!valid)
            {
                // The warning is updated after confirmation, and only for a failed attempt.
                RemainingAttempts.UpdateWarningMessage(Context);
            }
        }
    }
}
