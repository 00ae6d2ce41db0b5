/*
 * Checks an archive and the connected radios before a programming or update operation, throwing
 * Cps2Exception or wrapped common errors when a rule fails. ValidateDevice rejects archives that
 * use CapMax blocks, WPA-Enterprise Wi-Fi or a Bluetooth sensor, and removes the archive's Xpba
 * data before throwing. The license and firmware methods turn known error codes into a
 * LicenseAndFwValidationResult instead of throwing. Device matching builds DeviceFilter check
 * lists, while the product family and Korea checks reject unsupported families and analog
 * channels. Archive data comes from ICpsOperation and feature checks from IFeatureOperations.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS.DeviceFilter;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using RMCBLL.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonDBConstants=Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    public class PcrCpsValidationService : ICpsValidationService
    {
        private const UInt16 Dmr3SystemCompositeBlock = 0x0F78;//3960;
        private const UInt16 Dmr3StatusMessageListDll = 0x0F52;// 3922;
        private const UInt16 Dmr3EmergencySystemCompositeBlock = 0x0F5F;// 3935;
        private const UInt16 Dmr3SatusMessageListDlh = 0x0F53;//3923;
        private const ushort EmeraldRepeaterSystemBlock = 0x95; //149;
        private const UInt16 ApplicatitionPartitionId = 0x80;// 128;
        /// <summary>
        /// Bit masks. ValidateProductFamily accepts a family only if every bit it has is also set
        /// in the mask; the second mask applies in addition for CPS updates.
        /// </summary>
        private readonly static ProductFamily _supportedProductFamily = (ProductFamily)0x8007A;
        private readonly static ProductFamily _supportedProductFamilyForUpdate = (ProductFamily)0x80078;
        /// <summary>
        /// Codeplug block types that CapMaxConfigured looks for in the application partition.
        /// </summary>
        private static readonly HashSet<ushort> _capMaxBlockTypes = new HashSet<ushort>() {
                Dmr3SystemCompositeBlock,
                EmeraldRepeaterSystemBlock,
                Dmr3EmergencySystemCompositeBlock,
                Dmr3StatusMessageListDll,
                Dmr3SatusMessageListDlh
            };

        /// <summary>
        /// ValidateSerialNumber rejects a device serial number equal to this value.
        /// </summary>
        private const string BlankBoardSn = "0000000000";
        protected readonly IFeatureOperations _featureOperations;
        protected readonly ICpsOperation _cpsOperation;


        /// <summary>
        /// Either dependency may be injected. A null argument falls back to the shared RMCBLL
        /// feature operations instance or to CpsOperation.Instance.
        /// </summary>
        public PcrCpsValidationService(IFeatureOperations featureOperations = null, ICpsOperation cpsOperation = null)
        {
            _featureOperations = featureOperations ?? RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            _cpsOperation = cpsOperation ?? CpsOperation.Instance;
        }


        /// <summary>
        /// Returns what QueryArchiveCodeplugDataBlocks reports for partition
        /// ApplicatitionPartitionId and the block types in _capMaxBlockTypes.
        /// </summary>
        protected bool CapMaxConfigured(Guid archiveGuid)
        {
            return _cpsOperation.QueryArchiveCodeplugDataBlocks(archiveGuid, ApplicatitionPartitionId, _capMaxBlockTypes);
        }

        /// <summary>
        /// Returns false without calling the feature check when the archive lacks device info or a
        /// PBA object.
        /// </summary>
        protected bool WpaEnterpriseConfiguredOnWifiNetwork(Guid archiveGuid)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfo(archiveGuid);
            try
            {
                return archiveInfo.DeviceInfo != null
                    && archiveInfo.PbaObject != null
                    && _featureOperations.CheckWiFiSecurityType(archiveInfo.DeviceInfo, archiveInfo.PbaObject);
            }
            catch (Exception e)
            {
                // An exception whose message is exactly "exceed the block boundary" counts as not
                // configured. Any other exception is rethrown, and the bare throw keeps its stack.
                if (e.Message.Equals("exceed the block boundary"))
                    return false;
                throw;
            }
        }

        protected bool BluetoothSensorConfigured(Guid archiveGuid)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfo(archiveGuid);
            try
            {
                return archiveInfo.DeviceInfo != null
                    && archiveInfo.PbaObject != null
                    && _featureOperations.CheckBluetoothSensorConfigured(archiveInfo.DeviceInfo, archiveInfo.PbaObject);
            }
            catch (Exception e)
            {
                // Same handling as the Wi-Fi check: the boundary message means not configured, and
                // anything else propagates.
                if (e.Message.Equals("exceed the block boundary"))
                    return false;
                throw;
            }
        }

        /// <summary>
        /// Runs the checks in the order CapMax, WPA-Enterprise, Bluetooth sensor and stops at the
        /// first that applies. It removes the archive's Xpba data and throws that check's own error
        /// code, with the archive GUID as the message. Returns normally only if no check applies.
        /// </summary>
        public virtual void ValidateDevice(Guid archiveGuid)
        {
            if (CapMaxConfigured(archiveGuid))
            {
                _cpsOperation.RemoveXpbaData(archiveGuid);
                throw new Cps2Exception(PcrCps2ErrorCodes.CpsCheckIfDataContainsCapMax, archiveGuid.ToString());
            }

            if (WpaEnterpriseConfiguredOnWifiNetwork(archiveGuid))
            {
                _cpsOperation.RemoveXpbaData(archiveGuid);
                throw new Cps2Exception(PcrCps2ErrorCodes.CpsCheckIfDataContainsWpaEnterprise, archiveGuid.ToString());
            }

            if (BluetoothSensorConfigured(archiveGuid))
            {
                _cpsOperation.RemoveXpbaData(archiveGuid);
                throw new Cps2Exception(PcrCps2ErrorCodes.CpsCheckIfDataContainsBluetoothSensor, archiveGuid.ToString());
            }
        }

        /// <summary>
        /// Calls Equals on the argument, so it must not be null. It never returns false:
        /// BlankBoardSn throws RadioBoardSNBlank, and any other value returns true.
        /// </summary>
        public bool ValidateSerialNumber(string deviceSerialNumber)
        {
            if (deviceSerialNumber.Equals(BlankBoardSn))
            {
                throw new Cps2Exception(Cps2ErrorCodes.RadioBoardSNBlank, deviceSerialNumber);
            }

            return true;
        }

        /// <summary>
        /// The cast to PCRDeviceInfo throws InvalidCastException for a non-PCR device before any
        /// check runs. Only Cps2Exception is caught; other exceptions propagate.
        /// </summary>
        public LicenseAndFwValidationResult ValidateLicenseAndFwForProgramingDevice(IList<RadioFeature> deviceLicneses, IList<RadioFeature> archiveLicneses, DeviceInfo device)
        {
            var result = new LicenseAndFwValidationResult();

            try
            {
                _featureOperations.ValidateLicenseAndFwForProgramingDevice(deviceLicneses, archiveLicneses, (PCRDeviceInfo)device);
                result.Valid = true;
            }
            catch (Cps2Exception ex)
            {
                // Known codes map to actions in pairs. A uuid or migration library mismatch needs
                // license registration, and a firmware mismatch needs a firmware update. A model
                // or license migration version mismatch needs both.
                if (ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.LicenseUuidTargetUuidMismatch)
                    || ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.CodeplugMigrationLibraryMismatch))
                {
                    result.HasValidationException = true;
                    result.NeedRegisterLicense = true;
                }
                else if (ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.LicenseFirmwareMismatch)
                    || ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.CodeplugFirmwareVersionMismatch))
                {
                    result.HasValidationException = true;
                    result.NeedUpdateFw = true;
                }
                else if (ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.LicenseFwModelMismatch)
                    || ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.CodeplugLicenseMigrationVersionMismatch))
                {
                    result.HasValidationException = true;
                    result.NeedRegisterLicense = true;
                    result.NeedUpdateFw = true;
                }

                // For a recognised code, the text from ExceptionService.Receive becomes
                // NotificationMessage. ShowError is cleared and the exception is stored in the
                // result, while Valid is not set. An unrecognised code is rethrown.
                if (result.HasValidationException)
                {
                    result.NotificationMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", ExceptionService.Receive(ex, false));
                    ex.ShowError = false;
                    result.ValidationException = ex;
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern as the programming check, but only the two activation key codes are
        /// handled, and both mean the firmware needs updating.
        /// </summary>
        public LicenseAndFwValidationResult ValidateLicenseAndFwForActivation(string activatedFeatureName, DeviceInfo device)
        {
            var result = new LicenseAndFwValidationResult();

            try
            {
                _featureOperations.ValidateLicenseAndFwForActivation(activatedFeatureName, (PCRDeviceInfo)device);
                result.Valid = true;
            }
            catch (Cps2Exception ex)
            {
                if (ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.CpsActivateKeyValidationFailed)
                    || ex.IsErrorCodeMached(ErrorCodeType.Cps2Exception, (int)PcrCps2ErrorCodes.CpsActivateKeyFwVersionNotMatched))
                {
                    result.HasValidationException = true;
                    result.NeedUpdateFw = true;
                    // The message is the activation-successful resource text followed by the
                    // exception's text, joined by ". ".
                    result.NotificationMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}. {1}", Resources.CPS2_ActivationSuccessful, ExceptionService.Receive(ex, false));
                    ex.ShowError = false;
                    result.ValidationException = ex;
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Never returns null; a null result from the feature operations becomes an empty list.
        /// </summary>
        public IList<string> GetIgnoredLicensesForValidation()
        {
            return _featureOperations.GetIgnoredLicensesForValidation() ?? new List<string>();
        }

        /// <summary>
        /// Returns the chosen connected device, or null with exception set from the closest
        /// device's first failing check. A null or empty device list throws
        /// ReadDeviceFailed_Common. An archive device that is not a PCRDeviceInfo throws
        /// NullObject.
        /// </summary>
        public DeviceInfo FilterMatchedDevice(IList<DeviceInfo> connectedDevices, DeviceInfo archiveDevice, UserOperationType programType, out Exception exception)
        {
            exception = null;
            if (connectedDevices == null || !connectedDevices.Any())
            {
                throw new Cps2Exception(Cps2ErrorCodes.ReadDeviceFailed_Common, $"{nameof(connectedDevices)}");
            }

            var archiveDevicePcr = archiveDevice as PCRDeviceInfo;
            if (archiveDevicePcr == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.NullObject, $"{GetType()}: {nameof(archiveDevicePcr)}");
            }

            var filter = new Filter();
            foreach (var connectedDevice in connectedDevices)
            {
                var deviceInfo = new DeviceMatchInfo(connectedDevice);
                // The entry is added before its checks, and since the filter holds the same
                // CheckList, Verify sees the checks added below.
                filter.Add(deviceInfo);

                // Programming needs the same serial number and model. A CPS update needs a
                // different serial number but the same model. Other operation types get no serial
                // or model check.
                if (programType == UserOperationType.DoProgram)
                {
                    deviceInfo.CheckItems.Add(new CheckItem("SerialNumber", connectedDevice.SerialNumber, archiveDevice.SerialNumber, CheckType.Equals, Cps2ErrorCodes.CpsConnToFileToPhyChMatchRadioSn));
                    deviceInfo.CheckItems.Add(new CheckItem("ModelNumber", connectedDevice.ModelNumber, archiveDevice.ModelNumber, CheckType.Equals, Cps2ErrorCodes.CpsConnToFileToPhyChMatchRadioModel));
                }
                else if (programType == UserOperationType.DoCpsUpdate)
                {
                    deviceInfo.CheckItems.Add(new CheckItem("SerialNumber", connectedDevice.SerialNumber, archiveDevice.SerialNumber, CheckType.NotEquals, Cps2ErrorCodes.CpsConnToFileToPhyChNotMatchRadioSn));
                    deviceInfo.CheckItems.Add(new CheckItem("ModelNumber", connectedDevice.ModelNumber, archiveDevice.ModelNumber, CheckType.Equals, Cps2ErrorCodes.CpsConnToFileToPhyChNotMatchSupportedModel));
                }

                // The region check is added only for PCR devices. A non-PCR device under another
                // operation type ends with an empty list, which Filter treats as fully matched.
                var connectedDevicePcr = connectedDevice as PCRDeviceInfo;
                if (connectedDevicePcr != null)
                {
                    deviceInfo.CheckItems.Add(new CheckItem("Region", connectedDevicePcr.Region.ToString(), archiveDevicePcr.Region.ToString(),
                        CheckType.Equals, Cps2ErrorCodes.CpsConnToFileToPhyChMatchRadioRegion));
                }
            }

            return filter.Verify(out exception) ? filter.MatchedDevice : null;
        }

        /// <summary>
        /// Returns true when the codeplug versions differ, setting questionMessage from the
        /// mismatch exception. Returns false when they match, or when programType is neither
        /// DoProgram nor DoCpsUpdate, because then no check is added. Both devices must be
        /// PCRDeviceInfo, or NullObject is thrown.
        /// </summary>
        public bool VerifyDeviceForBackward(DeviceInfo connectedDevice, DeviceInfo archiveDevice, UserOperationType programType, out string questionMessage)
        {
            questionMessage = string.Empty;

            var connectedDevicePcr = connectedDevice as PCRDeviceInfo;
            if (connectedDevicePcr == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.NullObject, $"{GetType()}: {nameof(connectedDevicePcr)}");
            }

            var archiveDevicePcr = archiveDevice as PCRDeviceInfo;
            if (archiveDevicePcr == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.NullObject, $"{GetType()}: {nameof(archiveDevicePcr)}");
            }

            var deviceInfo = new DeviceMatchInfo(connectedDevicePcr);
            if (programType == UserOperationType.DoProgram)
            {
                // Dots are removed before the ordinal comparison, so "1.2.3" and "123" compare
                // equal. The two operation types differ only in error code.
                deviceInfo.CheckItems.Add(new CheckItem("CodeplugVersion", connectedDevicePcr.CodeplugVersion.Replace(".", ""), archiveDevicePcr.CodeplugVersion.Replace(".", ""), CheckType.Equals, Cps2ErrorCodes.CpsConnToFileToPhyChMatchCodeplugVersion));
            }
            else if (programType == UserOperationType.DoCpsUpdate)
            {
                deviceInfo.CheckItems.Add(new CheckItem("CodeplugVersion", connectedDevicePcr.CodeplugVersion.Replace(".", ""), archiveDevicePcr.CodeplugVersion.Replace(".", ""), CheckType.Equals, Cps2ErrorCodes.CpsConnToFileToPhyChNotMatchCodeplugVersion));
            }
            Exception exception;
            var backward = !deviceInfo.CheckItems.GetExceptionIfMismatch(out exception);
            if (backward)
            {
                questionMessage = ExceptionService.Receive(exception);
            }

            return backward;
        }

        /// <summary>
        /// DP4000 is rejected first with its own code. Otherwise a family is rejected when it is
        /// None or has a bit outside _supportedProductFamily. For DoCpsUpdate it is also rejected
        /// when it has a bit outside _supportedProductFamilyForUpdate, a test a null operationType
        /// skips.
        /// </summary>
        public void ValidateProductFamily(ProductFamily productFamily, UserOperationType? operationType = default)
        {
            if (ProductFamily.TypeDP4000 == productFamily)
            {
                throw new Cps2Exception(PcrCps2ErrorCodes.CpsOperationProductFamilyDP4000NotSupportedForOperation, ProductFamily.TypeDP4000.ToString());
            }

            if (productFamily == ProductFamily.None
                || (UserOperationType.DoCpsUpdate == operationType && !_supportedProductFamilyForUpdate.HasFlag(productFamily))
                || !_supportedProductFamily.HasFlag(productFamily))
            {
                throw new Cps2Exception(PcrCps2ErrorCodes.CpsOperationProductFamilyNotSupported, productFamily.ToString());
            }
        }

        /// <summary>
        /// Takes the family from the archive's device info, or else converts the radio's stored
        /// product family. If neither is present it stays None, which the overload rejects. A
        /// missing archive throws CurrentObjectNull.
        /// </summary>
        public void ValidateProductFamily(Guid archiveGuid, UserOperationType? operationType = default)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfo(archiveGuid);
            if (archiveInfo == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.CurrentObjectNull, nameof(archiveInfo));
            }

            var productFamily = ProductFamily.None;
            if (archiveInfo.DeviceInfo != null)
            {
                productFamily = archiveInfo.DeviceInfo.Family;
            }
            else if (archiveInfo.Radio?.ProductFamily != null)
            {
                productFamily = CommonUtility.ProductFamilyConverter.ToCCCProduectFamily((CommonDBConstants.ProductFamily)(archiveInfo.Radio.ProductFamily.Value));
            }

            ValidateProductFamily(productFamily, operationType);
        }

        /// <summary>
        /// Checks channels only when the model number does not start with "H06", the region is
        /// KoreaNSeries and the non-Korea analog license is absent. In every other case it returns
        /// without checking.
        /// </summary>
        public void ValidateKoreaAnalogFeatureRelatedConstraints(ProgramDeviceContext context)
        {
            if (context.Config.Radio.ModelNumber.StartsWith("H06") ||
                (context.Config.Radio.RegionName != RegionName.KoreaNSeries || !IsNonKoreaAnalogFeatureInactive()))
            {
                return;
            }
            CheckAnalogChannelExistence(context);
        }

        /// <summary>
        /// Walks the current configuration through each Zone record, each of its ZoneItems children
        /// and each record available through the ZP_PERSIT reference. It stops with an exception at
        /// the first rejected channel.
        /// </summary>
        private static void CheckAnalogChannelExistence(ProgramDeviceContext context)
        {
            var doc = context.Config.BLDocument as IBLDocument;
            var currentConfiguration = doc.CurConfiguration;
            IterateThroughZones(currentConfiguration);
        }

        private static void IterateThroughZones(IRecord configuration)
        {
            var zoneNodes = configuration.GetRecSetOfTopLevel("Zone");
            foreach (var zone in zoneNodes.Children)
            {
                GetAndIterateThroughZoneItems(zone);
            }
        }

        private static void GetAndIterateThroughZoneItems(INode zone)
        {
            var zoneItems = zone.GetChild("ZoneItems");
            foreach (var zoneItem in zoneItems.Children)
            {
                GetAndIterateThroughPersonalityItems(zoneItem);
            }
        }

        private static void GetAndIterateThroughPersonalityItems(INode zoneItem)
        {
            // A child that is missing, is not an IRefField or has no available records is skipped.
            IRefField refpersonality = zoneItem.GetChild("ZP_PERSIT") as IRefField;
            if (refpersonality?.AllAvailableRecords != null)
            {
                foreach (var channel in refpersonality?.AllAvailableRecords)
                {
                    CheckChannelValidity(channel);
                }
            }
        }

        private static void CheckChannelValidity(IRecord channel)
        {
            // A missing or non-list CP_PERSTYPE field gives null, which matches neither key, so
            // the channel passes.
            var personality = (channel.GetChild("CP_PERSTYPE") as IListField)?.Value;

            // ANLGCONV and SELECT5 personalities are rejected with AnalogNotSupported, carrying
            // the personality value.
            if (personality == CP_PERSTYPE_Lov.ANLGCONV.Key || personality == CP_PERSTYPE_Lov.SELECT5.Key)
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.AnalogNotSupported, personality);
        }

        /// <summary>
        /// True when the application license names do not include AS_TRBOCPS_NONKOREAANALOGCHAN.
        /// </summary>
        public bool IsNonKoreaAnalogFeatureInactive()
        {
            return !ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames(null).Contains("AS_TRBOCPS_NONKOREAANALOGCHAN");
        }
    }
}
