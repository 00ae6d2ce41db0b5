using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using IPProgramSystem = Pritatro.CommonCPS.RadioManagement.UIModels.IPProgramSystem;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The PCR UI validation: the radio system, SAC and TGSA checks run the validators of their
    /// factories, the radio identifiers go to the PCR validation service, and the ID, redundancy
    /// group and authentication key checks are the rules of the system editors.
    /// </summary>
    public class PcruiValidaionService : ValidationUiServiceBase, IPcruiValidaionService, IPcrMamageSystemUiValidaionService
    {
        // The radio field rules below are in no file of the program; these checks refuse instead.
        private const string RulesMissing = "The PCR rules for this radio check are not part of this program.";

        protected PcruiValidaionService(IServiceContainer serviceContainer) : base(serviceContainer)
        {
        }

        /// <summary>
        /// The service keeps nothing but the container, so each call gives one on that container.
        /// </summary>
        public static PcruiValidaionService GetInstance(IServiceContainer serviceContainer)
        {
            return new PcruiValidaionService(serviceContainer);
        }

        private IPcrValidationService PcrValidationService => (IPcrValidationService)_serviceContainer.ValidationService;

        public bool ValidateCAI(int? cai, out string error)
        {
            return PcrValidationService.ValidateCAI(cai?.ToString(CultureInfo.InvariantCulture), out error);
        }

        public bool ValidateRadioID(int? radioId, out string error)
        {
            return PcrValidationService.ValidateRadioID(radioId?.ToString(CultureInfo.InvariantCulture), out error);
        }

        public void ValidateRadioSystemModel(PCRSystem system)
        {
            SystemValidatorFactory.CreateValidator(system).Validate();
        }

        public void ValidateSACRecordModel(PCRManageSystemSACInfo sacRecord)
        {
            SacRecordValidatorFactory.CreateValidator(sacRecord).Validate();
        }

        public void ValidateTGSARecordModel(PCRManageSystemTGSAInfo tgsaRecord)
        {
            TgsaRecordValidatorFactory.CreateValidator(tgsaRecord).Validate();
        }

        public bool ValidateWhenEditRadioSystemColumn(PCRSystem oldSystem, string editedFieldName, object newValue, out string error)
        {
            return RadioSystemColumnValidatorFactory.CreateValidator(oldSystem, editedFieldName, newValue).ValidateResult(out error);
        }

        public bool ValidateWhenEditSACRecordColumn(PCRManageSystemSACInfo oldSACRecord, string editedFieldName, object newValue, out string error)
        {
            return SacRecordColumnValidatorFactory.CreateValidator(oldSACRecord, editedFieldName, newValue).SACValidateResult(out error);
        }

        public bool ValidateWhenEditTGSARecordColumn(PCRManageSystemTGSAInfo oldTGSARecord, string editedFieldName, object newValue, out string error)
        {
            return TgsaRecordColumnValidatorFactory.CreateValidator(oldTGSARecord, editedFieldName, newValue).TGSAValidateResult(out error);
        }

        /// <summary>
        /// The ID must be digits only and lie in Min to Max, both included (the editors' masks and
        /// tooltips show the same bounds).
        /// </summary>
        public bool ValidateID(string ID, int Min, int Max, out string error)
        {
            error = string.Empty;
            if (ID == null || !Regex.IsMatch(ID, @"^\d+$") || !int.TryParse(ID, out int id))
            {
                error = Resources.Error_ID_Format;
                return false;
            }
            if (id < Min || id > Max)
            {
                error = Resources.ID_RangeError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The redundancy group is optional; when set, its index is 0 or 1, the two choices of the
        /// editor.
        /// </summary>
        public bool ValidateRedundancyGroupId(string ID, out string error)
        {
            error = string.Empty;
            if (string.IsNullOrEmpty(ID) || ID == "0" || ID == "1")
            {
                return true;
            }
            error = Resources.RedundancyGroupId_RangeError;
            return false;
        }

        /// <summary>
        /// An empty key is allowed; a key is up to 32 hexadecimal digits, as the key editor accepts.
        /// </summary>
        public bool ValidateDMR3AuthenticationKey(string sDMR3AuthenticationKey, out string error)
        {
            error = string.Empty;
            if (string.IsNullOrEmpty(sDMR3AuthenticationKey) || Regex.IsMatch(sDMR3AuthenticationKey, "^[a-fA-F0-9]{1,32}$"))
            {
                return true;
            }
            error = Resources.Error_DMR3AuthenticationKey_Format;
            return false;
        }

        /// <summary>
        /// A new IP program system is valid when the field checks of its editor leave no error;
        /// the first error found is given.
        /// </summary>
        public bool ValidateNewIPProsystem(IPProgramSystem sys, out string error)
        {
            new IpProgramSystemContextValidator().Validate(sys, new PropertyChangedEventArgs(string.Empty));
            foreach (var fieldError in new[] { sys.AliasError, sys.HostNameOrAddressError, sys.PortError, sys.NetworkIDError, sys.AuthenticationKeyError })
            {
                if (!string.IsNullOrEmpty(fieldError))
                {
                    error = fieldError;
                    return false;
                }
            }
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// A serial number must be given and is at most 10 characters, as the radio import checks it.
        /// </summary>
        public override bool ValidateSerialNumber(string serialNumber, out string error)
        {
            error = string.Empty;
            if (string.IsNullOrEmpty(serialNumber))
            {
                error = Resources.Validator_SerialNumberBlank;
                return false;
            }
            if (serialNumber.Length > 10)
            {
                error = Resources.RMC_SerialNumber_Length_Error;
                return false;
            }
            return true;
        }

        public override bool ValidateRadioAlias(string alias, out string error) => throw new NotSupportedException(RulesMissing);

        public bool ValidateRadioIP(PCRRadio radio, out string error, bool autoCorrect) => throw new NotSupportedException(RulesMissing);

        public bool ValidateRadioPort(PCRRadio radio, out string error) => throw new NotSupportedException(RulesMissing);

        public override bool ValidateWhenEditRadioColumn(RadioBase oldDevice, object newValue, string editedFieldName, out IList<KeyValuePair<DeviceFieldType, object>> fieldValues, out Radio validateRadio, out string error) => throw new NotSupportedException(RulesMissing);

        public override bool ValidateAllRadioFields(Radio radioBase, Dictionary<string, string> errorList) => throw new NotSupportedException(RulesMissing);

        public override bool ValidateRadioWithMVOForImportCSV(ImportRadioFromCSVRequest CSVRequest, Radio radioBase, Dictionary<string, string> tempErrorList) => throw new NotSupportedException(RulesMissing);

        public override bool ValidateNewRadio(RadioBase radio, out string error) => throw new NotSupportedException(RulesMissing);

        /// <summary>
        /// Whether the selected radios can take one firmware together: the on-premises or the cloud
        /// rule of the selected-radios validators.
        /// </summary>
        public bool CanUpgradeFirmware(IList<RadioBase> radios)
        {
            return Validation.Radio.PCR.PcrSelectedRadiosValidatorBase.BuildValidator().CanUpgradeSelectedRadios(radios);
        }

        /// <summary>
        /// The entity a permission is granted to: the shared entity rules, thrown as a CommonException.
        /// </summary>
        public void ValidatePermissionEntity(string entity)
        {
            CommonPermissionService.ValidatePermissionEntity(entity);
        }
    }
}
