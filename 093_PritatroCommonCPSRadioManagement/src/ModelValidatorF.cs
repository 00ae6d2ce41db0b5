/*
 * Checks one edited column of a SAC record before the edit is accepted.
 * SacRecordColumnValidatorFactory picks a validator from the edited field name, and for site
 * selections also from the record's DeviceType string parsed as a SACDeviceType; the caller then
 * invokes SACValidateResult. Each validator keeps the old record, field name and new value given
 * to its constructor, and the ID validators add a min/max pair that subclass constructors fill in.
 * Site-selection rules report a rejected value by throwing LegacyCommonException, while ID checks
 * return false with the message the UI validation service writes into error.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    #region SAC validator

    /// <summary>
    /// Base validator for any column without its own rule, so it accepts every value. minID and
    /// maxID stay 0 unless a subclass constructor assigns them.
    /// </summary>
    internal class SacValidator : ISacRecordColumnValidator
    {
        protected PCRManageSystemSACInfo record;
        protected string fieldName;
        protected Object value;

        protected int minID;
        protected int maxID;

        public SacValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue)
        {
            this.record = oldSACRecord;
            this.fieldName = editedFieldName;
            this.value = newValue;
        }

        public virtual bool SACValidateResult(out string error)
        {
            error = string.Empty;
            return true;
        }
    }

    internal class SusacSiteSelectionValidator : SacValidator
    {
        public SusacSiteSelectionValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue) : base(oldSACRecord, editedFieldName, newValue) { }

        /// <summary>
        /// Null, a non-Guid object (for which the as cast yields no value) and Guid.Empty all pass
        /// without a lookup. Otherwise the selection is looked up within the record's system, so
        /// SystemUuid must have a value or the cast throws. error is never set here, so the method
        /// either throws or returns true.
        /// </summary>
        public override bool SACValidateResult(out string error)
        {
            error = string.Empty;

            if (null != value)
            {
                Guid? guidValue = value as Guid?;
                if (guidValue.HasValue && guidValue != Guid.Empty)
                {
                    SACSiteSelection siteSelection = ServiceContainer.Instance.SacRecordService.GetSACSiteSelection((Guid)record.SystemUuid, (Guid)guidValue);
                    if (null == siteSelection)
                    {
                        throw new LegacyCommonException(CommonErrorCode.DataNotExist);
                    }

                    // A SUSAC record is refused a selection made only of software sites or of
                    // mixed RF and software sites; any other selection type passes.
                    if (SACSiteSelectionType.OnlySoftwareSites == siteSelection.SelectionType)
                    {
                        throw new LegacyCommonException(CommonErrorCode.SACSiteSelectionUuidInSusacError);
                    }
                    else
                        if (SACSiteSelectionType.MixedRfAndSoftwareSites == siteSelection.SelectionType)
                        {
                            throw new LegacyCommonException(CommonErrorCode.SACSiteSelectionUuidIsMixedInRfsAcError);
                        }
                }
            }

            return string.IsNullOrEmpty(error);
        }
    }

    internal class GwsacSiteSelectionValidator : SacValidator
    {
        public GwsacSiteSelectionValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue) : base(oldSACRecord, editedFieldName, newValue) { }

        public override bool SACValidateResult(out string error)
        {
            error = string.Empty;

            if (null != value)
            {
                Guid? guidValue = value as Guid?;
                if (guidValue.HasValue && guidValue != Guid.Empty)
                {
                    SACSiteSelection siteSelection = ServiceContainer.Instance.SacRecordService.GetSACSiteSelection((Guid)record.SystemUuid, (Guid)guidValue);
                    if (null == siteSelection)
                    {
                        throw new LegacyCommonException(CommonErrorCode.DataNotExist);
                    }

                    // Records of every type the factory routes here are refused RF-only and mixed
                    // selections, so only the remaining selection types are accepted.
                    if (SACSiteSelectionType.OnlyRFSites == siteSelection.SelectionType)
                    {
                        throw new LegacyCommonException(CommonErrorCode.SACSiteSelectionUuidDoesntExistInGwsacError);
                    }
                    else
                        if (SACSiteSelectionType.MixedRfAndSoftwareSites == siteSelection.SelectionType)
                        {
                            throw new LegacyCommonException(CommonErrorCode.SACSiteSelectionUuidIsMixedInRfsAcError);
                        }
                }
            }

            return string.IsNullOrEmpty(error);
        }
    }

    internal class MixedAndRfsacSiteSelectionValidator : SacValidator
    {
        public MixedAndRfsacSiteSelectionValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue) : base(oldSACRecord, editedFieldName, newValue) { }

        /// <summary>
        /// The lookup matches the other site-selection validators, but a software-only selection is
        /// refused unconditionally, and a mixed one only when IsNotMkzAndManagedByRM holds.
        /// Example: a mixed selection on a record with no RadioUuid passes, while the same
        /// selection on a record linked to a radio of another product family throws.
        /// </summary>
        public override bool SACValidateResult(out string error)
        {
            error = string.Empty;

            if (null != value)
            {
                Guid? guidValue = value as Guid?;
                if (guidValue.HasValue && guidValue != Guid.Empty)
                {
                    SACSiteSelection siteSelection = ServiceContainer.Instance.SacRecordService.GetSACSiteSelection((Guid)record.SystemUuid, (Guid)guidValue);
                    if (null == siteSelection)
                    {
                        throw new LegacyCommonException(CommonErrorCode.DataNotExist);
                    }

                    if (SACSiteSelectionType.OnlySoftwareSites == siteSelection.SelectionType)
                    {
                        throw new LegacyCommonException(CommonErrorCode.SACSiteSelectionUuidInSusacError);
                    }
                    else
                        if (SACSiteSelectionType.MixedRfAndSoftwareSites == siteSelection.SelectionType && IsNotMkzAndManagedByRM())
                        {
                            throw new LegacyCommonException(CommonErrorCode.SACSiteSelectionUuidIsMixedInRfsAcError);
                        }
                }
            }

            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// True only when the record is linked to a radio whose product family is not
        /// TORLALIOMissionCritical; an unlinked record allows mixed selections.
        /// </summary>
        private bool IsNotMkzAndManagedByRM()
        {
            //do not support products rather MKZ now.
            return ((null != record.RadioUuid) && (Guid.Empty != record.RadioUuid)
                && ((int)ProductFamily.TORLALIOMissionCritical != ServiceContainer.Instance.RadioService.GetRadio((Guid)record.RadioUuid, false).ProductFamily.Value));
        }
    }

    internal class SacidValidator : SacValidator
    {
        public SacidValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue) : base(oldSACRecord, editedFieldName, newValue) { }

        /// <summary>
        /// Null throws NullOrEmptyValue; any other value is checked through its ToString text
        /// against minID..maxID. ValidateID's return value is not used: the result depends only on
        /// whether it filled error.
        /// </summary>
        public override bool SACValidateResult(out string error)
        {
            error = string.Empty;
            if (null == value)
            {
                throw new LegacyCommonException(CommonErrorCode.NullOrEmptyValue);
            }

            IPcruiValidaionService validator = ValidationServiceFactory.Instance.UIValidateService as IPcruiValidaionService;
            validator.ValidateID(value.ToString(), minID, maxID, out error);
            if (!string.IsNullOrEmpty(error))
            {
                return false;
            }
            return true;
        }
    }

    internal class SacDeviceIdValidator : SacidValidator
    {
        public SacDeviceIdValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue) : base(oldSACRecord, editedFieldName, newValue)
        {
            // Device IDs are checked against 1..16776415, the same bounds that SacRecordValidator
            // shows in DeviceIDMask.
            minID = 1;
            maxID = 16776415;
        }
    }

    internal class SacDomainIdValidator : SacidValidator
    {
        public SacDomainIdValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue) : base(oldSACRecord, editedFieldName, newValue)
        {
            // DeviceType must be a SACDeviceType name or Enum.Parse throws. MOTOSAC records get a
            // domain range of 0 to 16 and every other type 0 to 0, the same split that
            // SacRecordValidator.ValidateCommon uses for its tooltip and check.
            if ((SACDeviceType)Enum.Parse(typeof(SACDeviceType), oldSACRecord.DeviceType) == SACDeviceType.MOTOSAC)
            {
                minID = 0;
                maxID = 16;
                return;
            }
            minID = 0;
            maxID = 0;
        }

        public override bool SACValidateResult(out string error)
        {
            // A false result from the range check becomes an exception carrying the bounds as
            // message arguments, e.g. {"0", "16"} for a MOTOSAC record, so this override never
            // returns false.
            bool result = base.SACValidateResult(out error);
            if (!result)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.SACFormFieldInvalidError, new string[] { minID.ToString(), maxID.ToString() }));
            }
            return result;
        }
    }

    internal static class SacRecordColumnValidatorFactory
    {
        public static ISacRecordColumnValidator CreateValidator(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue)
        {
            // Only three field names get specific rules; any other column falls back to the
            // accept-all base. For SACSiteSelUuid, MOTOSAC uses the RF/mixed rule, SUSAC its own
            // rule, and every other parsed type, RFSAC included, the GWSAC rule.
            switch (editedFieldName)
            {
                case "SACSiteSelUuid":
                    // The DeviceType string must name a SACDeviceType here, otherwise Enum.Parse
                    // throws before any validator is built.
                    var type = (SACDeviceType)Enum.Parse(typeof(SACDeviceType), oldSACRecord.DeviceType);
                    if (SACDeviceType.MOTOSAC == type)
                    {
                        return new MixedAndRfsacSiteSelectionValidator(oldSACRecord, editedFieldName, newValue);
                    }
                    else
                        if (SACDeviceType.SUSAC == type)
                        {
                            return new SusacSiteSelectionValidator(oldSACRecord, editedFieldName, newValue);
                        }
                       else
                        {
                            return new GwsacSiteSelectionValidator(oldSACRecord, editedFieldName, newValue);
                        }
                case "DeviceID":
                    return new SacDeviceIdValidator(oldSACRecord, editedFieldName, newValue);
                case "UserDomainID":
                    return new SacDomainIdValidator(oldSACRecord, editedFieldName, newValue);
                default:
                    return new SacValidator(oldSACRecord, editedFieldName, newValue);
            }
        }
    }
    #endregion
}
