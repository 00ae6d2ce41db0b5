/*
 * Validates an edit to one column of a radio system before it is applied.
 * RadioSystemColumnValidatorFactory picks a validator from the column name and, for DeviceID, from
 * the system's product family. ValidateResult checks the new value on a copy of the system and, if
 * it passes, calls ValidRadio. ValidRadio loads the radio and compares the stored system timestamp
 * with the one the edit carries, throwing when the radio is missing or the timestamps differ.
 * Format errors come back as false with a message, while missing data, stale timestamps and
 * malformed keys are thrown as LegacyCommonException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Text.RegularExpressions;
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// minID and maxID stay 0 unless an IdValidator subclass constructor sets them.
    /// </summary>
    internal class Validator : IRadioSystemColumnValidator
    {
        protected PCRSystem sys;
        protected string fieldName;
        protected Object value;

        protected int minID;
        protected int maxID;

        public Validator(PCRSystem oldSystem, string editedFieldName, object newValue)
        {
            this.sys = oldSystem;
            this.fieldName = editedFieldName;
            this.value = newValue;
        }

        /// <summary>
        /// Used for columns without their own rule: the value is not checked, only the radio and
        /// its timestamp on the unchanged system, so the method returns true or throws.
        /// </summary>
        public virtual bool ValidateResult(out string error)
        {
            error = string.Empty;
            ValidRadio(sys);
            return true;
        }

        protected bool isNumberic(string message)
        {
            // Matches only strings made entirely of digits. An empty string fails because + needs
            // at least one digit, and \d also matches non-ASCII Unicode digits.
            System.Text.RegularExpressions.Regex rex =
                new System.Text.RegularExpressions.Regex(@"^\d+$");
            if (rex.IsMatch(message))
                return true;
            else
                return false;
        }

        protected void ValidRadio(PCRSystem sys)
        {
            // RadioID must have a value, since it is cast to Guid; the raw radio data holds the
            // stored system timestamps.
            Radio radio = ServiceContainer.Instance.PcrSystemService.GetPCRRadioRawData((Guid)sys.RadioID);

            if (null == radio)
            {
                throw new LegacyCommonException(CommonErrorCode.DeviceNotExist, Resources.RMC_DeviceNoExistForEditTemplate);
            }
            // Without a working codeplug there is nothing to compare, so the check ends after the
            // existence test.
            if (null != radio.WorkingCodeplug)
            {
                // Treats the working codeplug as a MatrixCodeplug and keeps the stored systems
                // whose Uuid equals the edited system's ID. When none match, the timestamp test is
                // skipped.
                List<PCRRadioSystem> oldSystem = (radio.WorkingCodeplug as MatrixCodeplug).PCRRadioSystems
                                                                                        .Where(p => p.Uuid.Equals(((PCRSystem)sys).ID))
                                                                                        .ToList();
                if (null != oldSystem && oldSystem.Any())
                {
                    // Only the first match is compared. A differing timestamp means the stored
                    // system no longer matches the version the edit started from, so the edit is
                    // refused with SystemTimeStampException.
                    if (!Utility.CompareTimeStamp(oldSystem[0].Timestamp, sys.RadioSystemTimestamp))
                    {
                        throw new LegacyCommonException(CommonErrorCode.SystemTimeStampException);
                    }
                }

            }
        }
    }

    internal class IdValidator : Validator
    {
        public IdValidator(PCRSystem oldSystem, string editedFieldName, object newValue) : base(oldSystem, editedFieldName, newValue)
        {
        }

        public override bool ValidateResult(out string error)
        {
            error = string.Empty;

            // productFamily is set before CopyFrom. The new DeviceID is written only to the copy,
            // so validating does not change the caller's system.
            PCRSystem systemCopy = new PCRSystem() { productFamily = sys.productFamily };
            systemCopy.CopyFrom(sys);

            // A null value clears DeviceID on the copy and still runs ValidRadio.
            if (null == value)
            {
                systemCopy.DeviceID = null;
                ValidRadio(systemCopy);
            }
            else
            {
                // When ValidateID returns false, ValidRadio is skipped and the filled error makes
                // the method return false.
                IPcruiValidaionService validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
                if (validator.ValidateID(value.ToString(), minID, maxID, out error))
                {
                    systemCopy.DeviceID = value.ToString();
                    ValidRadio(systemCopy);
                }
            }
            if (!string.IsNullOrEmpty(error))
            {
                return false;
            }
            return true;
        }
    }

    internal class DeviceIdValidator : IdValidator
    {
        public DeviceIdValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
            : base(oldSystem, editedFieldName, newValue)
        {
            // Uses the whole int range, so product families without a specific rule are not
            // limited by the bounds.
            minID = int.MinValue;
            maxID = int.MaxValue;
        }
    }

    internal class ControllerIdValidator : IdValidator
    {
        public ControllerIdValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
            : base(oldSystem, editedFieldName, newValue)
        {
            minID = 1;
            maxID = 63;
        }
    }

    internal class MnisidValidator : IdValidator
    {
        public MnisidValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
            : base(oldSystem, editedFieldName, newValue)
        {
            minID = 1;
            maxID = 63;
        }
    }

    internal class RepeaterIdValidator : IdValidator
    {
        public RepeaterIdValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
            : base(oldSystem, editedFieldName, newValue)
        {
            minID = 1;
            maxID = 21;
        }
    }

    internal class RedundancyGroupIdValidator : Validator
    {
        public RedundancyGroupIdValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
            : base(oldSystem, editedFieldName, newValue)
        {
        }

        public override bool ValidateResult(out string error)
        {
            error = string.Empty;

            PCRSystem systemCopy = new PCRSystem() { productFamily = sys.productFamily };
            systemCopy.CopyFrom(sys);

            // Null clears the group ID on the copy.
            if (null == value)
            {
                systemCopy.RedundancyGroupId = null;
            }
            else
            {
                try
                {
                    systemCopy.RedundancyGroupId = value.ToString();
                }
                catch
                {
                    throw new LegacyCommonException(CommonErrorCode.NullOrEmptyValue);
                }
            }
            if (string.IsNullOrEmpty(error))
            {
                IPcruiValidaionService validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
                // The service checks RedundancyGroupIdIndex, read from the copy after the new ID
                // is set, and not the raw value; ValidRadio runs only if that check passes.
                if (validator.ValidateRedundancyGroupId(systemCopy.RedundancyGroupIdIndex.ToString(), out error))
                {
                    ValidRadio(systemCopy);
                }
            }
            if (!string.IsNullOrEmpty(error))
            {
                return false;
            }
            return true;
        }
    }

    internal class Dmr3AuthenticationKeyValidator : Validator
    {
        public Dmr3AuthenticationKeyValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
            : base(oldSystem, editedFieldName, newValue)
        {
        }

        public override bool ValidateResult(out string error)
        {
            error = string.Empty;

            PCRSystem systemCopy = new PCRSystem() { productFamily = sys.productFamily };
            systemCopy.CopyFrom(sys);

            if (null == value)
            {
                systemCopy.DMR3AuthenticationKey = null;
            }
            else if (Regex.IsMatch(value.ToString(), "^[a-fA-F0-9]{0,32}$"))
            {
                systemCopy.DMR3AuthenticationKey = value.ToString();
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.SystemAuthKeyInvalidatedInfo);
            }

            if (string.IsNullOrEmpty(error))
            {
                IPcruiValidaionService validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
                // The service checks the key as stored on the copy, including null when the value
                // was cleared, and ValidRadio runs only if that check passes.
                if (validator.ValidateDMR3AuthenticationKey(systemCopy.DMR3AuthenticationKey, out error))
                {
                    ValidRadio(systemCopy);
                }
            }
            if (!string.IsNullOrEmpty(error))
            {
                return false;
            }
            return true;
        }
    }
    #region Factory

    /// <summary>
    /// Gets the Validator specific to the ColumnName
    /// </summary>
    internal static class RadioSystemColumnValidatorFactory
    {
        public static IRadioSystemColumnValidator CreateValidator(PCRSystem oldSystem, string editedFieldName, object newValue)
        {
            // DeviceID bounds depend on the product family: TYT 1..63, HYT and HYTERA 1..63, LTE
            // and TAIT 1..21, any other family the whole int range. Column names must match
            // exactly, since a string switch is ordinal and case-sensitive, and any other name
            // gets the default validator.
            switch (editedFieldName)
            {
                case "DeviceID":
                    if (oldSystem.productFamily == ProductFamily.TYT)
                    {
                        return new ControllerIdValidator(oldSystem, editedFieldName, newValue);
                    }
                    else if (oldSystem.productFamily == ProductFamily.HYT || oldSystem.productFamily == ProductFamily.HYTERA)
                    {
                        return new MnisidValidator(oldSystem, editedFieldName, newValue);
                    }
                    else if (oldSystem.productFamily == ProductFamily.LTE || oldSystem.productFamily == ProductFamily.TAIT)
                    {
                        return new RepeaterIdValidator(oldSystem, editedFieldName, newValue);
                    }
                    return new DeviceIdValidator(oldSystem, editedFieldName, newValue);
                case "RedundancyGroupId":
                    return new RedundancyGroupIdValidator(oldSystem, editedFieldName, newValue);
                case "DMR3AuthenticationKey":
                    return new Dmr3AuthenticationKeyValidator(oldSystem, editedFieldName, newValue);
                default:
                    return new Validator(oldSystem, editedFieldName, newValue);
            }
        }
    }
    #endregion

}
