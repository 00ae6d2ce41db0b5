/*
 * Prepares a license activation for one selected device by reading it and working out which of its
 * server-registered licenses can still be activated. ExecuteCmd adds pre-shared keys to the
 * connection info of the selected devices, opens a connection, and stops with false if the device
 * reports a serial number other than the selected one. Two workers then run through the progress
 * bar service: DoWorkReadDevice stores the device data in the context, and DoWorkFilterLicenses
 * uses that data to narrow the server's license list by region and model, by what the radio
 * already has, and by preconditions. The remaining features go into the context; if none remain,
 * an error flag is set and ExecuteCmd returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    public class PrepareActivateDeviceLicenseCommand : CpsCommandBase,
        IOperationType
    {
        /// <summary>
        ///     Command operation type.
        ///     This is used to record the performance measuring of command execution.
        /// </summary>
        public OperationType OpType { get; } = OperationType.ActivateDeviceLicense;


        /// <summary>
        ///     User operation type.
        ///     This is used to represent what is going on to end user.
        /// </summary>
        public UserOperationType UserOpType { get; } = UserOperationType.Writing;


        /// <summary>
        /// _bgWorkerRead is passed to OpenConnection and runs DoWorkReadDevice; _bgWorkerLicense
        /// runs DoWorkFilterLicenses. Both are created once in the constructor.
        /// </summary>
        internal BackgroundWorker _bgWorkerRead;
        internal BackgroundWorker _bgWorkerLicense;

        /// <summary>
        /// Device info from OpenConnection; the read worker closes its connection, and the filter
        /// worker uses its region.
        /// </summary>
        DeviceInfo _readDeviceInfo;
        CpsActivateRadioLicenseContext _activateRadioContext;
        private readonly IEltazoHandlerProvider _eltazoHandlerProvider;
        /// <summary>
        /// Set by DoWorkFilterLicenses when no feature survives filtering; after the workers run,
        /// it makes ExecuteCmd clear ActivateSerialNumber and return false.
        /// </summary>
        bool _errorFound;
        /// <summary>
        /// Serial number as reported by the device; it is the key used to fetch registered licenses
        /// from the server.
        /// </summary>
        string _deviceSerialnumber;

        public PrepareActivateDeviceLicenseCommand(IEltazoHandlerProvider eltazoHandlerProvider = null) : base(null)
        {
            _bgWorkerRead = new BackgroundWorker();
            _bgWorkerLicense = new BackgroundWorker();
            // When no provider is passed in, one is built with IsCPSLite; its keys become the
            // pre-shared keys set on each device connection.
            _eltazoHandlerProvider = eltazoHandlerProvider ?? new EltazoHandlerProvider(IsCPSLite);
            _errorFound = false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // This command returns false rather than null when there is no parameter or the
            // argument is not an activation context.
            if (paras.Length == 0) return false;

            _activateRadioContext = paras[0] as CpsActivateRadioLicenseContext;
            var progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.IsAutoClosed = true;

            if (_activateRadioContext == null) return false;

            // The selected serial is stored first so it can be compared with the serial the device
            // reports once connected.
            _activateRadioContext.ActivateSerialNumber =
                _activateRadioContext.SelectedDevices[0].SerialNumber;
            TryUpdateConnectionInfo(_activateRadioContext.SelectedDevices);
            _readDeviceInfo = CommunicationClient.OpenConnection(_activateRadioContext.SelectedDevices[0].Device,
                RadioOperation.CPS_Device_License_Activate, _bgWorkerRead, true);
            _deviceSerialnumber = _readDeviceInfo.SerialNumber;
            if (_deviceSerialnumber != _activateRadioContext.ActivateSerialNumber)
            {
                return false;
            }

            // Throw exception to stop the following working if region is not support.
            var pcrDeviceInfo = _readDeviceInfo as PCRDeviceInfo;
            // A region of zero ends the command with DEVICE_TYPE_NOT_SUPPORTED. This throw sits
            // outside the try below, so it reaches the caller instead of progressBarService.Fail.
            // Devices that are not PCRDeviceInfo skip this check.
            if (pcrDeviceInfo != null && pcrDeviceInfo.Region == 0)
            {
                string errorMsg = $"Not supported region: {pcrDeviceInfo.Region}";
                throw new Cps2Exception(PcrCps2ErrorCodes.DEVICE_TYPE_NOT_SUPPORTED, errorMsg);
            }

            // read progress
            var radioReadProgressContext = ContextUtility.SetupProgressContext(Resources.CPS2_Activate_Device_Licenses_Title,
                Resources.CPS_Progress_Connecting,
                false, UserOpType, RFResourceRepository.RFResources.LBL_PRG_WARN_TEXT,true);


            //license progress
            var licenseProgressContext = ContextUtility.SetupProgressContext(Resources.CPS2_Activate_Device_Licenses_Title,
                Resources.CPS2_Activate_LicenseCheck_Progress,
                true, UserOpType, null, true);

            try
            {
                // The read worker is added before the filter worker because DoWorkFilterLicenses
                // uses the SelectedPbaData that DoWorkReadDevice stores; neither worker has a
                // completion callback.
                progressBarService.Add(radioReadProgressContext,
                   "[Communication Read Device]", DoWorkReadDevice,
                   null, _bgWorkerRead);

                progressBarService.Add(licenseProgressContext,
                    "[Prepare Active DeviceLicense]", DoWorkFilterLicenses,
                    null, _bgWorkerLicense);

                progressBarService.RunAllWorkers();
            }
            catch (Exception e)
            {
                // Any exception from adding or running the workers, including the no-features
                // exception, is logged and passed to the progress bar, and ExecuteCmd returns
                // false.
                Logger.Debug(e, this.GetType().ToString());
                progressBarService.Fail(e);
                return false;
            }

            if (_errorFound)
            {
                _activateRadioContext.ActivateSerialNumber = string.Empty;
                return false;
            }

            // CLL capability is copied to both the first selected device and the context, and only
            // for PCR devices.
            if (_readDeviceInfo is PCRDeviceInfo)
            {
                var deviceInfo = (_readDeviceInfo as PCRDeviceInfo);
                _activateRadioContext.SelectedDevices[0].IsCLLCapable = deviceInfo?.IsCLLCapable ?? false;
                _activateRadioContext.IsCLLCapableDevice = deviceInfo?.IsCLLCapable ?? false;
            }
            return true;
        }

        /// <summary>
        /// Builds one AuthenticationInfo with every key from the provider, keyed by Id; a repeated
        /// Id makes Dictionary.Add throw. Each device with a non-null ConnectionInfo gets a new
        /// list holding that one shared object, and null models or devices are skipped.
        /// </summary>
        private void TryUpdateConnectionInfo(ObservableCollectionFast<DeviceUiModel> connectedDevices)
        {
            AuthenticationInfo authenticationInfo = new AuthenticationInfo();
            List<LocalPreSharedKey> authenticationInfoList = _eltazoHandlerProvider.Instance.GetKeys();
            Dictionary<string, string> preSharedKeys = new Dictionary<string, string>();
            foreach (var item in authenticationInfoList)
            {
                preSharedKeys.Add(item.Id, item.Key);
            }
            authenticationInfo.PreSharedKeys = preSharedKeys;
            foreach (var deviceUiModel in connectedDevices)
            {
                if (deviceUiModel?.Device?.ConnectionInfo != null)
                {
                    deviceUiModel.Device.ConnectionInfo.AuthInfoList = new List<AuthenticationInfo>() { authenticationInfo };
                }
            }
        }

        private void DoWorkReadDevice(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The connection is closed even if ReadDevice throws.
                _activateRadioContext.SelectedPbaData = CommunicationClient.ReadDevice(_readDeviceInfo,
                    null, null);
            }
            finally
            {
                CommunicationClient.CloseConnection(_readDeviceInfo);
            }
        }

        private void DoWorkFilterLicenses(object sender, DoWorkEventArgs e)
        {
            // The device data is stored as an xPBA entry, and its id is used to query the radio's
            // feature list and model type.
            Guid xpbaFileId = CpsInternalInstances.CpsOperation.AddXpbaData(_readDeviceInfo, _activateRadioContext.SelectedPbaData);
            MatrixCfsModelType type;
            List<RadioFeature> radioFeatures = CpsInternalInstances.CpsOperation.QueryArchiveRadioFeatureList(xpbaFileId, out type);

            // Registered licenses pass through three filters in turn: region and model, features
            // not yet enabled in the radio, then preconditions. Each filter returns the features
            // it removed through an out list, which goes into the log text.
            FeatureList licensesFromDb = GetLicensesFromDB();
            List<PcrFeatureDetail> featureDetailsInDb = CpsInternalInstances.RadioFeatureOperation.CpsGetPcrFeatureDetail(licensesFromDb);

            // This cast expects a PCRDeviceInfo, and the region is narrowed to a byte for the
            // filter.
            var deviceType = (byte)((_readDeviceInfo as PCRDeviceInfo).Region);
            List<PcrFeatureDetail> cpsPcrFeatureDetails = CpsInternalInstances.CpsDeviceLicense.FilterRegisteredFeaturesByRegionAndModel(
                featureDetailsInDb,
                deviceType,
                type,
                radioFeatures,
                out List<PcrFeatureDetail> filteredOutCpsPcrFeatureDetailsByRegionAndModel);


            List<PcrFeatureDetail> cpsPcrFeatureDetailsToRadio = CpsInternalInstances.CpsDeviceLicense.GetFeaturesNotEnabledInRadio(
                cpsPcrFeatureDetails,
                radioFeatures,
                out List<PcrFeatureDetail> filteredOutCpsPcrFeatureDetailsByPurchasedStatus);


            List<PcrFeatureDetail> pcrFeatureDetailsWithPreconditionsSatisfied = CpsInternalInstances.CpsDeviceLicense.CheckPreconditionsForFeatures(cpsPcrFeatureDetailsToRadio,
                radioFeatures, out var preconditionsDictionary, out List<PcrFeatureDetail> filteredOutPcrPcrFeatureDetailsByPreconditions);


            // Each non-empty removed list adds a reason line and then a comma-separated list of
            // names. For example, if the purchase filter removes A and B, the text gets
            // "...filtered out due to purchased" and then "A, B".
            var outcomes = new StringBuilder();
            GenerateFeatureOutcomes(
                filteredOutCpsPcrFeatureDetailsByRegionAndModel,
                "region/device type",
                outcomes);
            GenerateFeatureOutcomes(
                filteredOutCpsPcrFeatureDetailsByPurchasedStatus,
                "purchased",
                outcomes);
            GenerateFeatureOutcomes(
                filteredOutPcrPcrFeatureDetailsByPreconditions,
                "precondition",
                outcomes);
            if (outcomes?.Length > 0)
            {
                Logger.EventInfo(outcomes.ToString());
            }

            // Only a non-empty result is stored, together with the precondition map; otherwise the
            // error flag is set before the throw, and the exception carries the outcome text,
            // which may be empty.
            if (pcrFeatureDetailsWithPreconditionsSatisfied.Any())
            {
                _activateRadioContext.RegisteredFeaturesforDevice = CpsInternalInstances.RadioFeatureOperation.CpsPcrFilterLicenseList(pcrFeatureDetailsWithPreconditionsSatisfied);
                _activateRadioContext.PreconditionsDictionary = preconditionsDictionary;
                _activateRadioContext.ShowAvailableFeatures();
            }
            else
            {
                _errorFound = true;
                throw new Cps2Exception(PcrCps2ErrorCodes.APPLICABLE_FEATURE_NOT_AVAILABLE, outcomes?.ToString());
            }
        }

        private FeatureList GetLicensesFromDB()
        {
            // License bytes are fetched from the server by the device serial and decoded into a
            // FeatureList, and each feature name is converted using its notice. Null bytes or a
            // null list throws SERVER_DATA_FORMAT_ERROR, naming which value was null.
            byte[] featureBytes = CpsInternalInstances.ServerAccessor.GetRadioFeatures(_deviceSerialnumber);
            if (featureBytes != null)
            {
                FeatureList featureList = CpsInternalInstances.ServiceContainer.RadioLicenseService.GetFeatureIDs(_deviceSerialnumber, featureBytes);
                if (featureList != null)
                {
                    foreach (var feature in featureList.features)
                    {
                        feature.featureName = CpsInternalInstances.ServiceContainer.RadioLicenseService.ConvertLicenseName(feature.featureName, feature.notice);
                    }

                    return featureList;
                }

                string detailedErrorInfo = string.Format(CultureInfo.InvariantCulture, "The {0} is null for device {1}.",
                    "featureList", _deviceSerialnumber);
                throw new Cps2Exception(Cps2ErrorCodes.SERVER_DATA_FORMAT_ERROR, detailedErrorInfo);
            }
            else
            {
                string detailedErrorInfo = string.Format(CultureInfo.InvariantCulture,
                    "The {0} is null for device {1}.",
                    "featureBytes",
                    _deviceSerialnumber);
                throw new Cps2Exception(Cps2ErrorCodes.SERVER_DATA_FORMAT_ERROR, detailedErrorInfo);
            }
        }

        private static void GenerateFeatureOutcomes(List<PcrFeatureDetail> featureList, string filterReason, StringBuilder outcomes)
        {
            // A null or empty list adds nothing, so the outcome text holds only the filters that
            // removed something.
            if (featureList == null || !featureList.Any()) return;

            outcomes.AppendLine(FormattableString.Invariant($"The following features are filtered out due to {filterReason}"));
            outcomes?.AppendLine(String.Join(", ", featureList.Select(f => f.Name)));
        }
    }
}
