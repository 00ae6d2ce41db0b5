/*
 * Sets the editable flags, input masks, tooltips and error texts of a PCRSystem UI model according
 * to its product family. SystemValidatorFactory picks a validator class from sys.productFamily.
 * Each constructor records on the model whether a job can be created for its JobStatus, and
 * Validate then writes the flags and runs the field checks. Families with a device ID range build
 * the mask and the tooltip from the same bounds. Errors from the UI validation service are stored
 * on the model and not thrown, and a caught CommonException is turned into the resource text for
 * its ErrorId.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    class SystemValidator : IRadioSystemModelValidator
    {
        /// <summary>
        /// The doubled braces come out as single braces, so the arguments 1 and 21 format to
        /// "{number:1-21}".
        /// </summary>
        protected const string formatIDStr = "{{number:{0}-{1}}}";

        protected PCRSystem _sys;
        public SystemValidator(PCRSystem sys)
        {
            _sys = sys;
            // IsEditable is set here, so subclasses that copy it into IsRedundancyGroupIdEditable
            // use the value from construction time.
            _sys.IsEditable = ServiceContainer.Instance.ValidationService.CanCreateJob(_sys.JobStatus);
        }

        /// <summary>
        /// Default for families without their own validator: nothing on the system is editable and
        /// the device ID mask spans 0 to Int32.MaxValue, which formats as "{number:0-2147483647}".
        /// </summary>
        public virtual void Validate()
        {
            _sys.IsRadioIDEditable = false;
            _sys.IsDMR3AuthenticationKeyEditable = false;
            _sys.IsRedundancyGroupIdEditable = false;
            _sys.RedundancyGroupIdEditType = ValueEditType.Disabled;
            _sys.DeviceIDMask = string.Format(CultureInfo.CurrentCulture, formatIDStr, 0, Int32.MaxValue);
        }

        /// <summary>
        /// Builds the tooltip in order: the ranges resource text, a line "minId ~ maxId", the step
        /// resource text and then the step value 1. With the arguments 1 and 21, the range line
        /// reads "1 ~ 21".
        /// </summary>
        protected string GenerateDeviceIDRangeToolTip(int minId, int maxId)
        {
            StringBuilder sbToolTip = new StringBuilder(Resources.RMC_Tip_Ranges);
            sbToolTip.AppendLine();
            sbToolTip.Append(string.Format(CultureInfo.CurrentCulture, "{0} ~ {1}", minId, maxId));
            sbToolTip.AppendLine();
            sbToolTip.AppendLine(Resources.RMC_Tip_Step);
            sbToolTip.Append("1");
            return sbToolTip.ToString();
        }
    }

    /// <summary>
    /// Used for DMR_3_DIRECT and MNIS_3_P25, with device IDs 1 to 21 and an optional redundancy
    /// group ID.
    /// </summary>
    class RepeaterSystemValidator : SystemValidator
    {
        public RepeaterSystemValidator(PCRSystem sys) : base(sys) { }
        public override void Validate()
        {
            // The device ID can be edited only when a job can be created for the system's current
            // status.
            this._sys.IsRadioIDEditable = ServiceContainer.Instance.ValidationService.CanCreateJob(_sys.JobStatus);
            _sys.IsDMR3AuthenticationKeyEditable = false;
            _sys.RedundancyGroupIdEditType = ValueEditType.Optional;
            _sys.IsRedundancyGroupIdEditable = _sys.IsEditable;
            
            // This one bound feeds the mask, the tooltip and the range passed to ValidateID, which
            // keeps the three consistent.
            int maxRepeaterSlots = 21;
            _sys.DeviceIDMask = string.Format(CultureInfo.CurrentCulture, formatIDStr, 1, maxRepeaterSlots);
            _sys.DeviceIDRangeToolTip = GenerateDeviceIDRangeToolTip(1, maxRepeaterSlots);

            IPcruiValidaionService validationService = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            string error;
            try
            {
                // ValidateID reports a problem through error, and a thrown CommonException is
                // caught and mapped to its resource text, so both paths leave the message in
                // DeviceIDError.
                validationService.ValidateID(_sys.DeviceID, 1, maxRepeaterSlots, out error);
                _sys.DeviceIDError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.DeviceIDError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }

            try
            {
                // The index is converted to text before it is validated.
                validationService.ValidateRedundancyGroupId(_sys.RedundancyGroupIdIndex.ToString(), out error);
                _sys.RedundancyGroupIdError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.RedundancyGroupIdError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }
        }
    }
    /// <summary>
    /// Used for Paradise_DMR and Paradise_XCMP: the device ID and the redundancy group are locked,
    /// and only the DMR3 authentication key is checked.
    /// </summary>
    class ParadiseSystemValidator : SystemValidator
    {
        public ParadiseSystemValidator(PCRSystem sys) : base(sys) { }
        public override void Validate()
        {
            this._sys.IsRadioIDEditable = false;
            _sys.RedundancyGroupIdEditType = ValueEditType.Disabled;
            _sys.IsRedundancyGroupIdEditable = false;
            _sys.DeviceIDMask = string.Format(CultureInfo.CurrentCulture, formatIDStr, 0, Int32.MaxValue);

            IPcruiValidaionService validationService = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;

            try
            {
                string error;
                // The key is validated before its editability is decided, so an error is recorded
                // even when the key ends up read-only.
                validationService.ValidateDMR3AuthenticationKey(_sys.DMR3AuthenticationKey, out error);
                _sys.DMR3AuthenticationKeyError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.DMR3AuthenticationKeyError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }

            // Only the Trunk FNE type allows the key to be edited, and a missing type counts as
            // not Trunk.
            if (_sys.DMR3FNEType == null || _sys.DMR3FNEType != DMR3DataType.FNEType.Trunk)
            {
                _sys.IsDMR3AuthenticationKeyEditable = false;
                return;
            }
            _sys.IsDMR3AuthenticationKeyEditable = ServiceContainer.Instance.ValidationService.CanCreateJob(_sys.JobStatus);
        }
    }

    /// <summary>
    /// Used for Dmr3Controller; it follows the repeater rules but allows device IDs 1 to 63.
    /// </summary>
    class Dmr3ControllerSystemValidator : SystemValidator
    {
        public Dmr3ControllerSystemValidator(PCRSystem sys) : base(sys) { }
        public override void Validate()
        {
            _sys.IsRadioIDEditable = ServiceContainer.Instance.ValidationService.CanCreateJob(_sys.JobStatus);
            _sys.IsDMR3AuthenticationKeyEditable = false;

            _sys.RedundancyGroupIdEditType = ValueEditType.Optional;
            _sys.IsRedundancyGroupIdEditable = _sys.IsEditable;

            int maxRepeaterSlots = 63;
            _sys.DeviceIDMask = string.Format(CultureInfo.CurrentCulture, formatIDStr, 1, maxRepeaterSlots);
            _sys.DeviceIDRangeToolTip = GenerateDeviceIDRangeToolTip(1, maxRepeaterSlots);

            IPcruiValidaionService validationService = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            string error;
            try
            {
                validationService.ValidateID(_sys.DeviceID, 1, maxRepeaterSlots, out error);
                _sys.DeviceIDError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.DeviceIDError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }

            try
            {
                // A missing index is passed as null and not converted, which leaves the null case
                // to ValidateRedundancyGroupId.
                validationService.ValidateRedundancyGroupId(_sys.RedundancyGroupIdIndex == null ? null : _sys.RedundancyGroupIdIndex.ToString(), out error);
                _sys.RedundancyGroupIdError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.RedundancyGroupIdError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }
        }
    }

    /// <summary>
    /// Used for MNIS_3_DMR; its checks match the Dmr3Controller validator, including device IDs 1
    /// to 63.
    /// </summary>
    class MnisSystemValidator : SystemValidator
    {
        public MnisSystemValidator(PCRSystem sys) : base(sys) { }
        public override void Validate()
        {
            _sys.IsRadioIDEditable = ServiceContainer.Instance.ValidationService.CanCreateJob(_sys.JobStatus);
            _sys.IsDMR3AuthenticationKeyEditable = false;
            _sys.RedundancyGroupIdEditType = ValueEditType.Optional;
            _sys.IsRedundancyGroupIdEditable = _sys.IsEditable;

            int maxRepeaterSlots = 63;
            _sys.DeviceIDMask = string.Format(CultureInfo.CurrentCulture, formatIDStr, 1, maxRepeaterSlots);
            _sys.DeviceIDRangeToolTip = GenerateDeviceIDRangeToolTip(1, maxRepeaterSlots);

            IPcruiValidaionService validationService = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            string error;
            try
            {
                validationService.ValidateID(_sys.DeviceID, 1, maxRepeaterSlots, out error);
                _sys.DeviceIDError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.DeviceIDError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }

            try
            {
                validationService.ValidateRedundancyGroupId(_sys.RedundancyGroupIdIndex == null ? null : _sys.RedundancyGroupIdIndex.ToString(), out error);
                _sys.RedundancyGroupIdError = error;
            }
            catch (Pritatro.Common.CustomException.CommonException commonException)
            {
                _sys.RedundancyGroupIdError = Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId);
            }
        }
    }

    static class SystemValidatorFactory
    {
        /// <summary>
        /// DMR and P25 break out of the switch, so they and any family not listed get the base
        /// SystemValidator.
        /// </summary>
        public static IRadioSystemModelValidator CreateValidator(PCRSystem sys)
        {
            switch (sys.productFamily)
            {
                case ProductFamily.DMR:
                case ProductFamily.P25:
                    break;
                case ProductFamily.DMR_3_DIRECT:
                case ProductFamily.MNIS_3_P25:
                    return new RepeaterSystemValidator(sys);
                case ProductFamily.Paradise_DMR:
                case ProductFamily.Paradise_XCMP:
                    return new ParadiseSystemValidator(sys);
                case ProductFamily.Dmr3Controller:
                    return new Dmr3ControllerSystemValidator(sys);
                case ProductFamily.MNIS_3_DMR:
                    return new MnisSystemValidator(sys);

            }
            return new SystemValidator(sys);
        }
    }
}
