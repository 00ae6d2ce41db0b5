/*
 * Sets the editing state of a SAC record for display: which fields are editable, the input masks,
 * the range tooltips and the error texts for its IDs. SacRecordValidatorFactory picks a validator
 * from the record's DeviceType, and Validate writes its results straight onto that record. Each
 * subclass sets its own device-ID state first and calls ValidateCommon last, so the user-domain
 * handling can override flags set earlier. ID checks go through the UI validation service, and a
 * CommonException from it becomes a localized message instead of escaping.
 */
using System;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    internal class SacRecordValidator : ISacRecordModelValidator
    {
        /// <summary>
        /// The doubled braces are literal, so formatting with 1 and 16776415 yields
        /// {number:1-16776415}.
        /// </summary>
        protected const string formatIDStr = "{{number:{0}-{1}}}";

        protected PCRManageSystemSACInfo _sacRecord;

        public SacRecordValidator(PCRManageSystemSACInfo sacRecord)
        {
            _sacRecord = sacRecord;
        }

        /// <summary>
        /// Validate to SacRecord
        /// </summary>
        public virtual void Validate()
        {
            // Fallback for a DeviceType that is not a known type: every field is locked and only
            // the device mask is set, with no tooltip or error computed.
            _sacRecord.IsRadioIDEditable = false;
            _sacRecord.IsPSNEditable = false;
            _sacRecord.IsSNEditable = false;

            _sacRecord.DeviceIDMask = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, formatIDStr, 1, 16776415);

            _sacRecord.IsUserDomainIDEditable = false;
            _sacRecord.IsUserDomainOutRange = false;

            _sacRecord.IsRadioAliasEditable = false;
        }


        #region Methods for Children class

        protected void ValidateCommon()
        {
            int minID = 0;
            int maxID = 16;

            _sacRecord.UserDomainIDMask = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, formatIDStr, minID, maxID);

            // Ordinal comparison with the enum name. MOTOSAC records allow domain IDs 0..16; other
            // types get 0..0 and a tooltip step of 0.
            if (_sacRecord.DeviceType.Equals(SACDeviceType.MOTOSAC.ToString(),StringComparison.Ordinal))
            {
                maxID = 16;
                _sacRecord.DomainIDRangeToolTip = GenerateRangeToolTip(minID, maxID);
            }
            else
            {
                maxID = 0;
                _sacRecord.DomainIDRangeToolTip = GenerateRangeToolTip(minID, maxID, 0);

            }

            var validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            try
            {
                string error;
                // The stored UserDomainID is checked against the range chosen above, and whatever
                // message the service writes becomes DomainIDError.
                validator.ValidateID(_sacRecord.UserDomainID.ToString(System.Threading.Thread.CurrentThread.CurrentCulture), minID, maxID, out error);
                _sacRecord.DomainIDError = error;
            }
            catch (CommonException e)
            {
                // The message is looked up in resources by error ID. The domain field is then
                // unlocked and marked out of range so the user can correct it, even for types
                // whose Validate locked it.
                _sacRecord.DomainIDError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(e.ErrorId);
                _sacRecord.IsUserDomainIDEditable = true;
                _sacRecord.IsUserDomainOutRange = true;
            }
        }

        protected String GenerateRangeToolTip(int minId, int maxId, int step = 1)
        {
            // Joins four parts: the ranges heading, the range, the step heading and the step.
            // Example: (0, 0, 0) gives the ranges text, a line "0 ~ 0", the step text on its own
            // line, then "0".
            StringBuilder sb = new StringBuilder(Resources.RMC_Tip_Ranges);
            sb.AppendLine();
            sb.Append(string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "{0} ~ {1}", minId, maxId));

            sb.AppendLine();
            sb.AppendLine(Resources.RMC_Tip_Step);
            sb.Append(step.ToString(System.Threading.Thread.CurrentThread.CurrentCulture));
            return sb.ToString();
        }
        #endregion Methods for Children class
    }

    internal class MotosacRecordValidator : SacRecordValidator
    {
        public MotosacRecordValidator(PCRManageSystemSACInfo sacRecord) : base(sacRecord)
        {
        }

        /// <summary>
        /// Validate to SacRecord
        /// </summary>
        public override void Validate()
        {
            int minID = 1;
            int maxID = 16776415;

            _sacRecord.DeviceIDMask = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, formatIDStr, minID, maxID);
            _sacRecord.DeviceIDRangeToolTip = GenerateRangeToolTip(minID, maxID);

            _sacRecord.IsUserDomainIDEditable = true;
            _sacRecord.IsUserDomainOutRange = false;

            // PSN, SN, radio ID and alias are editable only while the record is not linked to a
            // radio.
            if (_sacRecord.RadioUuid == null || _sacRecord.RadioUuid == Guid.Empty)
            {
                _sacRecord.IsPSNEditable = true;
                _sacRecord.IsSNEditable = true;
                _sacRecord.IsRadioIDEditable = true;
                _sacRecord.IsRadioAliasEditable = true;
            }
            else
            {
                _sacRecord.IsPSNEditable = false;
                _sacRecord.IsSNEditable = false;
                _sacRecord.IsRadioIDEditable = false;
                _sacRecord.IsRadioAliasEditable = false;
            }

            // Called last so that its out-of-range handling can reopen the domain field.
            ValidateCommon();
        }
    }

    internal class NoMotosacRecordValidator : SacRecordValidator
    {
        public NoMotosacRecordValidator(PCRManageSystemSACInfo sacRecord) : base(sacRecord)
        {
        }

        /// <summary>
        /// Validate to SacRecord
        /// </summary>
        public override void Validate()
        {
            int minID = 1;
            int maxID = 16776415;

            // Radio ID and alias are editable, while PSN and the user domain are locked.
            _sacRecord.IsRadioIDEditable = true;
            _sacRecord.DeviceIDMask = string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, formatIDStr, minID, maxID);
            _sacRecord.IsPSNEditable = false;
            _sacRecord.DeviceIDRangeToolTip = GenerateRangeToolTip(minID, maxID);

            _sacRecord.IsUserDomainIDEditable = false;
            _sacRecord.IsUserDomainOutRange = false;

            _sacRecord.IsRadioAliasEditable = true;

            //Check DeviceID error.
            var validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            try
            {
                string error;
                // DeviceID is checked against 1..16776415 and the message stored in DeviceIDError.
                // Unlike the domain check, a failure here changes no editable flag.
                validator.ValidateID(_sacRecord.DeviceID.ToString(System.Threading.Thread.CurrentThread.CurrentCulture), minID, maxID, out error);
                _sacRecord.DeviceIDError = error;
            }
            catch (CommonException e)
            {
                _sacRecord.DeviceIDError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(e.ErrorId);
            }

            ValidateCommon();
        }
    }

    #region Factory

    /// <summary>
    ///  Check SAC type and return relative validator
    /// </summary>
    internal static class SacRecordValidatorFactory
    {
        public static ISacRecordModelValidator CreateValidator(PCRManageSystemSACInfo sacRecord)
        {
            SACDeviceType deviceType;
            // TryParse lets an unknown DeviceType fall back to the base validator instead of
            // throwing, unlike the Enum.Parse calls in the column validators.
            if (Enum.TryParse(sacRecord.DeviceType, out deviceType))
            {
                switch (deviceType)
                {
                    case SACDeviceType.MOTOSAC:
                        return new MotosacRecordValidator(sacRecord);
                    case SACDeviceType.GWSAC:
                    case SACDeviceType.SUSAC:
                    case SACDeviceType.RFSAC:
                    case SACDeviceType.ACCUMULATION:
                        return new NoMotosacRecordValidator(sacRecord);
                }
            }

            return new SacRecordValidator(sacRecord);
        }
    }

    #endregion
}
