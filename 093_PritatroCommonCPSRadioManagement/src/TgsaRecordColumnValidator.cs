/*
 * Checks one edited column of a TGSA record. TgsaRecordColumnValidatorFactory returns a
 * range-checking validator for TalkGroupID and an accept-all base for every other column, and the
 * caller then invokes TGSAValidateResult. The ID check throws on a null value and otherwise
 * returns false with the message the UI validation service writes into error.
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
    #region TGSA Validator

    /// <summary>
    /// Accept-all base: minID and maxID stay 0 unless a subclass constructor assigns them.
    /// </summary>
    internal class TgsaValidator : ITgsaRecordColumnValidator
    {
        protected PCRManageSystemTGSAInfo record;
        protected string fieldName;
        protected Object value;

        protected int minID;
        protected int maxID;

        public TgsaValidator(PCRManageSystemTGSAInfo oldTGSARecord, string editedFieldName, object newValue)
        {
            this.record = oldTGSARecord;
            this.fieldName = editedFieldName;
            this.value = newValue;
        }

        public virtual bool TGSAValidateResult(out string error)
        {
            error = string.Empty;
            return true;
        }
    }

    internal class TgsaTelephoneGatewayValidator : TgsaValidator
    {
        public TgsaTelephoneGatewayValidator(PCRManageSystemTGSAInfo oldTGSARecord, string editedFieldName, object newValue) : base(oldTGSARecord, editedFieldName, newValue)
        {
            minID = 1;
            maxID = 21;
        }
    }


    internal class TgsaidValidator : TgsaValidator
    {
        public TgsaidValidator(PCRManageSystemTGSAInfo oldTGSARecord, string editedFieldName, object newValue) : base(oldTGSARecord, editedFieldName, newValue) { }

        /// <summary>
        /// Null throws NullOrEmptyValue; otherwise the ToString text is checked against
        /// minID..maxID. The result depends only on whether error was filled, not on ValidateID's
        /// return value.
        /// </summary>
        public override bool TGSAValidateResult(out string error)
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

    internal class TgsaDeviceIdValidator : TgsaidValidator
    {
        public TgsaDeviceIdValidator(PCRManageSystemTGSAInfo oldTGSARecord, string editedFieldName, object newValue) : base(oldTGSARecord, editedFieldName, newValue)
        {
            // The same 1..16777215 bounds that TgsaRecordValidator uses for the mask, the tooltip
            // and DeviceIDError.
            minID = 1;
            maxID = 16777215;
        }
    }

    internal static class TgsaRecordColumnValidatorFactory
    {
        public static ITgsaRecordColumnValidator CreateValidator(PCRManageSystemTGSAInfo oldTGSARecord, string editedFieldName, object newValue)
        {
            switch (editedFieldName)
            {
                // The match is case-sensitive, and any other column name, DeviceID included, gets
                // the base validator.
                case "TalkGroupID":
                    return new TgsaDeviceIdValidator(oldTGSARecord, editedFieldName, newValue);
                default:
                    return new TgsaValidator(oldTGSARecord, editedFieldName, newValue);
            }
        }
    }
    #endregion
}
