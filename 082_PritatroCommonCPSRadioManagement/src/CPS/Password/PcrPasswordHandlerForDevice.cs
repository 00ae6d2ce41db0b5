/*
 * Base for PCR password handlers. The constructor requires a context, reads its device as
 * PCRDeviceInfo, copies that device's password status into the context, and stores the operation
 * and a remaining-attempts helper. PolicyMap tells subclasses which operations require a password
 * under each policy.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    using Global;
    using Microsoft.Practices.Prism.Commands;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
    using Pritatro.CommonCPS.ResourceRepository;
    using System;
    using System.Collections.Generic;
    using UIModels;

    /// <summary>
    /// This class is mainly to handle password logic for PCR device.
    /// </summary>
    internal abstract class PcrPasswordHandlerForDevice : PasswordHandler
    {
        /// <summary>
        /// Null when the context's device is not PCRDeviceInfo; subclasses decide whether that is
        /// allowed.
        /// </summary>
        protected PCRDeviceInfo PCRDeviceInfo;
        protected UserOperationType RadioOperation;
        protected IRemainingAttempts RemainingAttempts;

        protected PcrPasswordHandlerForDevice(PasswordContext passwordContext, UserOperationType radioOperation, ICpsOperation cpsOperation = null, IRemainingAttempts remainingAttempts = null)
            : base(passwordContext, cpsOperation)
        {
            // Context is set by the base constructor from passwordContext, so a null
            // passwordContext is caught here.
            if (Context == null)
            {
                throw CpsCommonErrorWrapFactory.Create(
                    CommonErrorCode.PCR_3099_GENERAL_ERROR,
                    FormattableString.Invariant($"{GetType()}: {nameof(Context)}"));
            }

            PCRDeviceInfo = Context.Device as PCRDeviceInfo;
            // Overwrites the context's status, and sets it to null when the device is not
            // PCRDeviceInfo.
            Context.Status = PCRDeviceInfo?.PasswordStatus;
            RadioOperation = radioOperation;
            // A default RemainingAttempts is created when none is injected.
            RemainingAttempts = remainingAttempts ?? new RemainingAttempts();
        }

        /// <summary>
        /// Shared and static. Password covers Read, Write, Program and UpdateOS; User and
        /// MasterOnly cover only Read; None covers nothing. A lookup of a policy not listed here
        /// throws KeyNotFoundException.
        /// </summary>
        protected static readonly Dictionary<PasswordPolicy, HashSet<UserOperationType>> PolicyMap =
            new Dictionary<PasswordPolicy, HashSet<UserOperationType>>
            {
                { PasswordPolicy.None, new HashSet<UserOperationType>() },
                { PasswordPolicy.User, new HashSet<UserOperationType>
                    {
                        UserOperationType.Read,
                    }
                },
                { PasswordPolicy.MasterOnly, new HashSet<UserOperationType>
                    {
                        UserOperationType.Read,
                    }
                },
                { PasswordPolicy.Password, new HashSet<UserOperationType>
                    {
                        UserOperationType.Read,
                        UserOperationType.Write,
                        UserOperationType.Program,
                        UserOperationType.UpdateOS
                    }
                },
            };
    }
}
