/*
 * Runs the first stage shared by update and recover. It lists the connected devices, opens and
 * closes a connection to each to collect device data, matches the results with packages found on
 * the file system, and shows a selection dialog. The device the user picks is checked for product
 * family, supported codeplug version and SMA state before it is returned, and any failed check
 * throws. Subclasses set Title and override the operation types, which flow into the dialog
 * context.
 */
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using Pritatro.Common.Communication.CommonUtil;
using System.ComponentModel;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareUpdateCommandBase : CpsCommandBase, IOperationType
    {
        public virtual OperationType OpType { get; } = OperationType.Update;

        public virtual UserOperationType UserOpType { get; } = UserOperationType.Update;

        protected string Title;

        public PrepareUpdateCommandBase()
            : base(null)
        {
        }

        /// <summary>
        /// Returns the selected device model, or null when the dialog is cancelled or nothing is
        /// selected.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            IList<DeviceInfo> devices = CommunicationClient.ListConnectedDevices();
            var connectedList = new List<DeviceInfo>();

            // With no attached device, the command ends with an exception before any dialog opens.
            if (devices == null || !devices.Any())
            {
                throw new Cps2Exception(Cps2ErrorCodes.UpdateNoAttachedDevice, "devices");
            }

            foreach (var deviceInfo in devices)
            {
                // Each connection is closed again in finally, also when OpenConnection throws.
                // That exception is not caught, so it leaves both the loop and the command.
                try
                {
                    connectedList.Add(
                        CommunicationClient.OpenConnection(deviceInfo, RadioOperation.MdrUpdating,
                        new BackgroundWorker(), true));
                    Logger.Debug("Connected device: " + deviceInfo.SerialNumber);
                }
                finally
                {
                    CommunicationClient.CloseConnection(deviceInfo, true);
                }
            }

            // Only devices whose OpenConnection call succeeded are used for package matching.
            List<Package> packageList = CpsPackageHandlingClient.GetPackageInfoFromFileSystem(connectedList);

            var viewModel = new UpdateDeviceContext
            {
                Title = Title,
                Operation = UserOpType,
                Devices = UIModels.DeviceUiModelIncludingApplicablePackages.CreateDeviceUiPackageList(connectedList, packageList)
            };

            CpsInternalInstances.Interaction.ShowUpdateDeviceDialog(viewModel);

            if (viewModel.IsCancelled)
            {
                return null;
            }

            // SingleOrDefault yields null for a null or empty selection and throws if more than
            // one device is selected. The as cast also gives null for any other model type.
            var selectedDevice = viewModel.SelectedDevices?.SingleOrDefault() as DeviceUiModelIncludingApplicablePackages;
            if (selectedDevice == null)
            {
                return null;
            }

            ValidateOperationSupported(selectedDevice);
            ValidateSMA(selectedDevice);
            return selectedDevice;
        }

        /// <summary>
        /// Only the desktop program (PCR) may run update or recover.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                return true;
            }

            return false;
        }

        private void ValidateOperationSupported(DeviceUiModelIncludingApplicablePackages device)
        {
            // The family check always uses the Update operation type, for recover as well.
            CpsInternalInstances.CpsValidationService.ValidateProductFamily(device.Device.Family, UIModels.UserOperationType.Update);

            ProductFamily pf = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(device.Device.Family);
            var supportedCodeplug = CpsInternalInstances.FeatureOperations.GetSupportedVersions(pf);
            // The selected codeplug string is read as a version. At least one supported version
            // must match it by EqualsMajMid, or the error is raised carrying the package version.
            var packageVersion = new BLVersion(device.SelectedCodeplug);

            //Device only supports BL 00.06.05, 00.07.21 but package requires BL 00.17.03
            if (!supportedCodeplug.Any(v => v.EqualsMajMid(packageVersion)))
            {
                throw new Cps2Exception(Cps2ErrorCodes.SelectedPackageRequiresBLVersionButDeviceDoNotSupport, packageVersion.ToStandVersionString());
            }
        }

        private void ValidateSMA(DeviceUiModelIncludingApplicablePackages selectedDevice)
        {
            DeviceInfo device = selectedDevice.Device;

            // For a device that is not a PCRDeviceInfo, both dates stay null.
            PCRDeviceInfo pcrDevice = device as PCRDeviceInfo;

            byte? smaDate = pcrDevice?.SMADate;
            byte? warrantyDate = pcrDevice?.WarrantyDate;
            byte? rDate = null;

            byte tempValue;

            // RDate stays null when its text is not a whole number from 0 to 255; for example,
            // "300" fails to parse.
            if (byte.TryParse(selectedDevice.RDate, out tempValue))
            {
                rDate = tempValue;
            }

            // The three nullable bytes are passed as they are, and a false result aborts the
            // command with SMAExpired.
            var result = new SMAUtility().Validate(rDate, smaDate, warrantyDate);

            if (!result)
            {
                throw new LegacyCommonException(CommonErrorCode.SMAExpired);
            }
        }
    }
}
