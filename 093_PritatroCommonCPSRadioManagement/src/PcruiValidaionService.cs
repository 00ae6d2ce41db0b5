using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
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

        /// <summary>
        /// No alias is allowed (a new radio may be added without one); an alias of blanks only is
        /// empty, and an alias is at most 16 characters, as the radio keeps it (115 cuts the radio
        /// name it hands on to 16).
        /// </summary>
        public override bool ValidateRadioAlias(string alias, out string error)
        {
            error = string.Empty;
            if (string.IsNullOrEmpty(alias))
            {
                return true;
            }
            if (alias.Trim().Length == 0)
            {
                error = Resources.Error_EmptyRadioAlias;
            }
            else if (alias.Trim().Length > RadioAliasMaxLength)
            {
                error = Resources.Error_InvalidRadioAlias;
            }
            return error.Length == 0;
        }

        private const int RadioAliasMaxLength = 16;

        /// <summary>
        /// No subscriber IP is allowed (the radio is then added without one); a given one must pass
        /// the shared radio IP rule (a broadcast address only with Bluetooth on). With autoCorrect
        /// the radio takes the corrected address.
        /// </summary>
        public bool ValidateRadioIP(PCRRadio radio, out string error, bool autoCorrect)
        {
            error = string.Empty;
            string ip = radio.SubscriberIP;
            if (string.IsNullOrEmpty(ip))
            {
                return true;
            }
            if (!SharedUtility.SharedConstrains.ValidateRadioIP(ref ip, radio.BluetoothEnable, out _, autoCorrect) || string.IsNullOrWhiteSpace(ip))
            {
                error = Resources.SubIP_RadioIpFormat;
                return false;
            }
            if (autoCorrect)
            {
                radio.SubscriberIP = ip;
            }
            return true;
        }

        /// <summary>
        /// The subscriber port must be given and be a port number (1 to 65535).
        /// </summary>
        public bool ValidateRadioPort(PCRRadio radio, out string error)
        {
            error = string.Empty;
            if (!radio.SubscriberPort.HasValue)
            {
                error = Resources.RadioPort_Cannot_Empty;
            }
            else if (radio.SubscriberPort < 1 || radio.SubscriberPort > 65535)
            {
                error = Resources.RadioPort_RangeError;
            }
            return error.Length == 0;
        }

        /// <summary>
        /// The serial number, radio alias and comments columns can be edited; the value is trimmed,
        /// an unchanged value gives no field to save, and a changed one is checked by its rule.
        /// validateRadio is the stored radio that a saved edit goes to.
        /// </summary>
        public override bool ValidateWhenEditRadioColumn(RadioBase oldDevice, object newValue, string editedFieldName, out IList<KeyValuePair<DeviceFieldType, object>> fieldValues, out Radio validateRadio, out string error)
        {
            fieldValues = new List<KeyValuePair<DeviceFieldType, object>>();
            validateRadio = null;
            error = string.Empty;
            string value = (newValue as string)?.Trim();
            DeviceFieldType field;
            switch (editedFieldName)
            {
                case nameof(RadioBase.SerialNumber):
                    if (string.Equals(oldDevice.SerialNumber, value, StringComparison.Ordinal) || !ValidateSerialNumber(value, out error))
                    {
                        return error.Length == 0;
                    }
                    field = DeviceFieldType.SerialNumber;
                    break;
                case nameof(RadioBase.RadioAlias):
                    if (string.Equals(oldDevice.RadioAlias ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal) || !ValidateRadioAlias(newValue as string, out error))
                    {
                        return error.Length == 0;
                    }
                    field = DeviceFieldType.RadioAlias;
                    break;
                case nameof(RadioBase.Comments):
                    if (string.Equals(oldDevice.Comments ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal))
                    {
                        return true;
                    }
                    field = DeviceFieldType.Comments;
                    break;
                default:
                    return true;
            }

            fieldValues.Add(new KeyValuePair<DeviceFieldType, object>(field, value));
            validateRadio = oldDevice.ID.HasValue ? _serviceContainer.RadioService.GetRadioRawData(oldDevice.ID.Value, true) : null;
            return true;
        }

        /// <summary>
        /// Checks the serial number, alias and, for a PCR radio's working codeplug, the radio ID,
        /// CAI, subscriber IP and port that are set; each failing field is added to errorList
        /// under its name with its message.
        /// </summary>
        public override bool ValidateAllRadioFields(Radio radioBase, Dictionary<string, string> errorList)
        {
            int errorsBefore = errorList.Count;
            AddError(errorList, nameof(Radio.SerialNumber), ValidateSerialNumber(radioBase.SerialNumber, out string error), error);
            AddError(errorList, nameof(Codeplug.RadioAlias), ValidateRadioAlias(radioBase.WorkingCodeplug?.RadioAlias, out error), error);
            if (radioBase.WorkingCodeplug is MatrixCodeplug codeplug)
            {
                ValidatePcrIdentity(codeplug.RadioId, codeplug.CAI, codeplug.SubscriberIP, codeplug.SubscriberPort, errorList);
            }
            return errorList.Count == errorsBefore;
        }

        /// <summary>
        /// A radio with a model that a CSV row changes: its fields, with the row's values taken in,
        /// are checked as a known radio's.
        /// </summary>
        public override bool ValidateRadioWithMVOForImportCSV(ImportRadioFromCSVRequest CSVRequest, Radio radioBase, Dictionary<string, string> tempErrorList)
        {
            return ValidateAllRadioFields(radioBase, tempErrorList);
        }

        /// <summary>
        /// A radio to add (or whose codeplug is changed): the serial number and alias, and for a
        /// PCR radio the radio ID, CAI and subscriber IP that are set; the first error is given.
        /// </summary>
        public override bool ValidateNewRadio(RadioBase radio, out string error)
        {
            var errors = new Dictionary<string, string>();
            AddError(errors, nameof(RadioBase.SerialNumber), ValidateSerialNumber(radio.SerialNumber, out error), error);
            AddError(errors, nameof(RadioBase.RadioAlias), ValidateRadioAlias(radio.RadioAlias, out error), error);
            if (radio is PCRRadio pcrRadio)
            {
                ValidatePcrIdentity(pcrRadio.RadioId, pcrRadio.CAI, pcrRadio.SubscriberIP, null, errors);
            }
            error = errors.Values.FirstOrDefault() ?? string.Empty;
            return errors.Count == 0;
        }

        private void ValidatePcrIdentity(int? radioId, int? cai, string subscriberIP, int? subscriberPort, Dictionary<string, string> errors)
        {
            string error;
            if (radioId.HasValue)
            {
                AddError(errors, nameof(PCRRadio.RadioId), ValidateRadioID(radioId, out error), error);
            }
            if (cai.HasValue)
            {
                AddError(errors, nameof(PCRRadio.CAI), ValidateCAI(cai, out error), error);
            }
            var radio = new PCRRadio { SubscriberIP = subscriberIP, SubscriberPort = subscriberPort };
            AddError(errors, nameof(PCRRadio.SubscriberIP), ValidateRadioIP(radio, out error, false), error);
            if (subscriberPort.HasValue)
            {
                AddError(errors, nameof(PCRRadio.SubscriberPort), ValidateRadioPort(radio, out error), error);
            }
        }

        private static void AddError(Dictionary<string, string> errors, string fieldName, bool valid, string error)
        {
            if (!valid && !errors.ContainsKey(fieldName))
            {
                errors.Add(fieldName, error);
            }
        }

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
