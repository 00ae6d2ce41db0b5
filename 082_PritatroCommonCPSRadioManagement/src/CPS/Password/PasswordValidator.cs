/*
 * Checks a PCR device's signed identity before a radio operation, then picks a password handler
 * and, if it needs a password, shows the password dialog. Signature checks throw a Cps2Exception
 * when the signature is missing during an active PCR radio session, or when it does not match the
 * bytes built from the serial numbers and the JSON password status. CreateHandler chooses among
 * three handler types by operation and IsRadioValidating, and only when the runtime PAC identifier
 * is PCR. The progress bar is paused while the dialog is open, then resumed or cancelled depending
 * on the result.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Global;
    using InteractionHelper;
    using LocalService.ProgressBar;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.ResourceRepository;
    using Newtonsoft.Json;
    using SharedServices;
    using SharedServices.CPS;
    using UIModels;

    /// <summary>
    /// Checks the device's signed identity, then asks for the password only when the handler says
    /// it is required. Once a password is accepted, no further prompt is shown for this validator instance.
    /// </summary>
    public class PasswordValidator : IPasswordValidator
    {
        private readonly IInteraction _interaction;
        private readonly ICpsOperation _cpsOperation;
        private readonly IDeviceInfoVerifier _deviceInfoVerifier;

        public bool HasValidatedPassword { get; private set; }

        public PasswordValidator(IInteraction interaction, ICpsOperation cpsOperation, IDeviceInfoVerifier deviceInfoVerifier)
        {
            _interaction = interaction;
            _cpsOperation = cpsOperation;
            _deviceInfoVerifier = deviceInfoVerifier;
        }

        public bool ValidatePassword(PasswordContext passwordContext, IProgressBarService progressBarService = null)
        {
            // Once a valid password has been entered, later calls return true with no new
            // verification or prompt.
            if (!HasValidatedPassword)
            {
                // Verification runs before the handler is created, so a bad signature throws
                // before any prompt appears.
                VerifyDeviceInfoInPasswordContext(passwordContext);
                if (CreateHandler(passwordContext).IsPasswordRequired())
                {
                    // Pause progress bar for user to confirm this action.
                    progressBarService?.Pause();

                    // The dialog writes the entered result back into passwordContext.Valid.
                    _interaction.ShowPasswordDialog(passwordContext);
                    // The flag follows Valid, so a failed or cancelled entry is asked again.
                    HasValidatedPassword = passwordContext.Valid;

                    if (passwordContext.Valid)
                    {
                        progressBarService?.Resume();
                    }
                    else
                    {
                        // An invalid or cancelled entry cancels the whole progress run, not only
                        // this step.
                        progressBarService?.Cancel();
                    }

                    return passwordContext.Valid;
                }
            }

            // Reached when a password was already accepted or none is required. In the second case
            // HasValidatedPassword stays false, so the next call verifies the device again.
            return true;
        }

        private void VerifyDeviceInfoInPasswordContext(PasswordContext passwordContext)
        {
            // Devices that are not PCRDeviceInfo skip signature verification entirely.
            if (passwordContext.Device is PCRDeviceInfo pcrDeviceInfo)
            {
                var signature = pcrDeviceInfo.DigitalSignature?.Signature;
                var connInfo = pcrDeviceInfo.ConnectionInfo;
                // A null or empty signature is an error only when NeedVerifyDeviceInfo is true;
                // otherwise it passes without a check.
                if (signature == null || signature.Any() == false)
                {
                    if (NeedVerifyDeviceInfo(passwordContext, connInfo))
                    {
                        throw new Cps2Exception(Cps2ErrorCodes.PCR_CPS2_DEVICE_INFO_VERIFICATION_FAILED, FormattableString.Invariant($"The {"signature"} is missing."));
                    }
                }
                else
                {
                    // dataLog goes into the exception message together with the Base64 signature,
                    // so a failure records what was checked.
                    var data = GetDataToVerify(pcrDeviceInfo, out var dataLog);
                    if (!_deviceInfoVerifier.VerifyDigitalSignature(data, signature))
                    {
                        throw new Cps2Exception(Cps2ErrorCodes.PCR_CPS2_DEVICE_INFO_VERIFICATION_FAILED, FormattableString.Invariant($"{dataLog};  {"signature"} <{Convert.ToBase64String(signature)}>"));
                    }
                }
            }
        }

        private static bool NeedVerifyDeviceInfo(PasswordContext passwordContext, ConnectionInfo connectionInfo)
        {
            // Both conditions must hold: the operation is not CheckCommunication, and the
            // connection is PCRRadio with SessionID above 0. A missing signature with SessionID 0,
            // or with a null connection, therefore raises no error.
            return passwordContext.Operation != UserOperationType.CheckCommunication
                && connectionInfo is { ConnectionType: ConnectionType.PCRRadio, SessionID: > 0 };
        }

        private static byte[] GetDataToVerify(PCRDeviceInfo pcrDeviceInfo, out string dataLog)
        {
            // The bytes are concatenated with no separators: ASCII serial, ASCII physical serial,
            // then UTF-8 JSON of PasswordStatus, and missing parts are skipped. For example,
            // serial "AB", physical serial "CD" and a null status give 4 bytes.
            var data = new List<byte>();
            var sn = pcrDeviceInfo.SerialNumber;
            if (!string.IsNullOrEmpty(sn))
            {
                data.AddRange(Encoding.ASCII.GetBytes(sn));
            }

            var psn = pcrDeviceInfo.PhysicalSerialNumber;
            if (!string.IsNullOrEmpty(psn))
            {
                data.AddRange(Encoding.ASCII.GetBytes(psn));
            }

            byte[] passwordStatusData;
            if (pcrDeviceInfo.PasswordStatus == null)
            {
                // An empty array makes the log show an empty Base64 value when there is no status.
                passwordStatusData = Array.Empty<byte>();
            }
            else
            {
                var passwordStatus = JsonConvert.SerializeObject(pcrDeviceInfo.PasswordStatus);
                passwordStatusData = Encoding.UTF8.GetBytes(passwordStatus);
                data.AddRange(passwordStatusData);
            }

            dataLog = FormattableString.Invariant($"{sn} - {psn} - {"passwordStatusData"} <{Convert.ToBase64String(passwordStatusData)}>");
            return data.ToArray();
        }

        public IPasswordHandler CreateHandler(PasswordContext passwordContext)
        {
            // A null context or a null Operation raises the general error instead of a null
            // reference.
            var radioOperation = passwordContext?.Operation;
            if (radioOperation == null)
            {
                throw CpsCommonErrorWrapFactory.Create(
                    CommonErrorCode.PCR_3099_GENERAL_ERROR,
                    FormattableString.Invariant($"{GetType()}: {nameof(CreateHandler)}"));
            }

            // For any other PAC identifier, null is returned.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                if (radioOperation == UserOperationType.CheckCommunication)
                {
                    // CheckCommunication always uses the open handler, whatever the validation
                    // mode.
                    return new PasswordHandlerForOpen(passwordContext, _cpsOperation);
                }
                else if (passwordContext.IsRadioValidating)
                {
                    // IsRadioValidating selects the enhanced handler; otherwise the legacy handler
                    // is used.
                    return new PcrPasswordHandlerForEnhancedDevice(passwordContext, radioOperation.Value, _cpsOperation);
                }
                else
                {
                    return new PcrPasswordHandlerForLegacyDevice(passwordContext, radioOperation.Value, _cpsOperation);
                }
            }

            return null;
        }
    }
}
