/*
 * Finds radios attached for single radio operation, turns them into UI device items, and reads
 * extra parameters from a chosen one. The timed listings query USB, BLE and satellite links
 * through the SRO accessor, using a task built from a condition, a continue action and a timeout
 * action. Entries that share a serial number are then merged into one item with combined
 * connection modes. The item's subclass depends on the PAC type, and ReadRadioParameters fills
 * that subclass's fields. A separate Bluetooth-only listing makes a single query without the timed
 * task or the merge.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Services.SingleRadioOperation;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Parameters;
using Pritatro.Common.SROContract;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    class SingleRadioOperationService : ISingleRadioOperationService
    {
        /// <summary>
        /// Read by ConditionToDo, so it sets which links the timed listings search. The Bluetooth
        /// listing does not use it.
        /// </summary>
        public ConnectionType SROSupportedConnectionMethods = ConnectionType.USB | ConnectionType.BLE | ConnectionType.Satellite;
        public List<SRODeviceItem> ListConnectedDevicesForSRO(uint timeOutSeconds = 5)
        {
            return ListConnectedDevicesForSROAction(timeOutSeconds);
        }

        public List<SRODeviceItem> ListConnectedDevicesForSROWithSNo(string serialNumber, uint timeOutSeconds = 5)
        {
            return ListConnectedDevicesForSROAction(timeOutSeconds, serialNumber);
        }

        private List<SRODeviceItem> ListConnectedDevicesForSROAction(uint timeOutSeconds, string serialNumber="")
        {
            List<SRODeviceItem> uiDeviceList = new List<SRODeviceItem>();
            List<DeviceInfoSummary> deviceInfoList = new List<DeviceInfoSummary>();

            // The lambdas capture deviceInfoList and uiDeviceList themselves. The list that
            // ConditionToDo assigns through ref is therefore the one ContinueToDo reads, and the
            // items ContinueToDo adds land in the returned uiDeviceList. The timeout action throws
            // SROFindDeviceFailed rather than yielding an empty list.
            TaskInOrOutTimeObj<bool> taskInOrOutTimeObj = new TaskInOrOutTimeObj<bool>
            {
                TimeOut = TimeSpan.FromSeconds(timeOutSeconds),
                ConditionAction = () => { return ConditionToDo(ref deviceInfoList, serialNumber); },
                ContinueAction = () => { ContinueToDo(deviceInfoList, ref uiDeviceList); },
                TimeOutAction = () => { ThrowNoDeviceException(); }
            };

            this.TaskAction<bool>(taskInOrOutTimeObj);
            return uiDeviceList;
        }

        public SRODeviceItem ReadRadioParameters(SRODeviceItem deviceItem)
        {
            SROConnectionMode connectionMode = deviceItem.ConnectionMode;
            ConnectionType connectionType = ConnectionType.USB;
            // Each mode maps to a ConnectionType flag set: USBSatellite becomes USB | Satellite,
            // and any other mode keeps the USB default.
            switch (connectionMode)
            {
                case SROConnectionMode.Satellite:
                    connectionType = ConnectionType.Satellite;
                    break;
                case SROConnectionMode.USB:
                    connectionType = ConnectionType.USB;
                    break;
                case SROConnectionMode.BluetoothLE:
                    connectionType = ConnectionType.BLE;
                    break;
                case SROConnectionMode.USBSatellite:
                    connectionType = ConnectionType.USB | ConnectionType.Satellite;
                    break;
            }

            RadioParameterPairs pairs = SroAccessor<ISROContract>.Instance.ReadRadioParameters(connectionType, deviceItem.SerialNumber);
            // Only subclass fields are filled; a plain SRODeviceItem is returned unchanged after
            // the read. The as string casts give null for a value that is not a string. The (byte)
            // unboxing of RegionInfo throws InvalidCastException unless the stored value is a
            // boxed byte.
            if(deviceItem is ASTROSRODeviceItem)
            {
                (deviceItem as ASTROSRODeviceItem).ModelNumber = pairs.RadioParameters[RadioParameterType.ModelNumber] as string;
                (deviceItem as ASTROSRODeviceItem).CodeplugVersion = pairs.RadioParameters[RadioParameterType.CodeplugVersion] as string;
                (deviceItem as ASTROSRODeviceItem).SoftwareVersion = pairs.RadioParameters[RadioParameterType.SoftwareVersion] as string;
                return deviceItem as ASTROSRODeviceItem;
            }
            else if(deviceItem is PCRSRODeviceItem)
            {
                (deviceItem as PCRSRODeviceItem).Region = (byte)pairs.RadioParameters[RadioParameterType.RegionInfo];
                (deviceItem as PCRSRODeviceItem).TanapaNumber = pairs.RadioParameters[RadioParameterType.TanapaNumber] as string;
                (deviceItem as PCRSRODeviceItem).ModelNumber = pairs.RadioParameters[RadioParameterType.ModelNumber] as string;
                (deviceItem as PCRSRODeviceItem).CodeplugVersion = pairs.RadioParameters[RadioParameterType.CodeplugVersion] as string;
                (deviceItem as PCRSRODeviceItem).SoftwareVersion = pairs.RadioParameters[RadioParameterType.SoftwareVersion] as string;
                return deviceItem as PCRSRODeviceItem;
            }
            else
            {
                return deviceItem;
            }
        }

        private void ContinueToDo(List<DeviceInfoSummary> deviceInfoList, ref List<SRODeviceItem> uiDeviceList)
        {
            // Entries are merged by serial number. A radio reported once over USB and once over
            // satellite yields one item whose ConnectionMode is the OR of both modes, kept at the
            // position of its first entry.
            foreach (DeviceInfoSummary deviceInfo in deviceInfoList)
            {
                SRODeviceItem uiDevice = ToUiModel(deviceInfo);
                if (uiDevice != null)
                {
                    SRODeviceItem existedDevice = uiDeviceList.FirstOrDefault(item => item.SerialNumber == uiDevice.SerialNumber);
                    if (existedDevice != null)
                    {
                        existedDevice.ConnectionMode |= uiDevice.ConnectionMode;
                    }
                    else
                    {
                        uiDeviceList.Add(uiDevice);
                    }
                }
            }
        }

        private bool ConditionToDo(ref List<DeviceInfoSummary> deviceInfoList, string serialNumber="")
        {
            // Re-reads the device list on each call and overwrites the caller's list through ref.
            // It reports false for a null or empty result, and also when a serial number is given
            // but no listed device has it. An empty serial number accepts any device.
            bool hasInputSerialNO = !string.IsNullOrEmpty(serialNumber);
            deviceInfoList = SroAccessor<ISROContract>.Instance.ListConnectedDevices(SROSupportedConnectionMethods);
            if (deviceInfoList == null || !deviceInfoList.Any())
            {
                return false;
            }

            if(hasInputSerialNO && !deviceInfoList.Any(dev => dev.SerialNumber == serialNumber))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serves as the timeout action, so a timed listing whose condition never held ends with
        /// SROFindDeviceFailed.
        /// </summary>
        private void ThrowNoDeviceException()
        {
            throw new LegacyCommonException(CommonErrorCode.SROFindDeviceFailed);
        }

        public Radio CheckRadioIfExistOnServer(string serialNumber)
        {
            // Looks up the radio on the server using the serial number as its device ID.
            return ServerAccessor.GetInstance().GetRadioByDeviceID(serialNumber);
        }

        public List<SRODeviceItem> ListConnectedDevicesWithBluetooth()
        {
            List < SRODeviceItem > uiDeviceList = new List<SRODeviceItem>();
            // Unlike the timed listing, this makes one BLE-only query with no waiting and no
            // merging of entries by serial number.
            List<DeviceInfoSummary> deviceInfoList = SroAccessor<ISROContract>.Instance.ListConnectedDevices(ConnectionType.BLE);
            foreach (DeviceInfoSummary deviceInfo in deviceInfoList)
            {
                SRODeviceItem uiDevice = ToUiModel(deviceInfo);
                if (uiDevice != null)
                {
                    uiDeviceList.Add(uiDevice);
                }
            }

            return uiDeviceList;
        }

        private SRODeviceItem ToUiModel(DeviceInfoSummary deviceInfo)
        {
            SRODeviceItem uiDevice = null;
            // The PAC type picks the subclass: ASTRO and PCR items carry the extra fields that
            // ReadRadioParameters fills. Any other type gets the base item, so this method never
            // returns null.
            PACType pacType = Utility.GetBLL_PAC();
            SROConnectionMode connMode = GetSROConnectionMode(deviceInfo.ConnectionType);
            if(pacType == PACType.ASTRO)
            {
                uiDevice = new ASTROSRODeviceItem(deviceInfo, connMode);
            }
            else if(pacType == PACType.PCR)
            {
                uiDevice = new PCRSRODeviceItem(deviceInfo, connMode);
            }
            else
            {
                uiDevice = new SRODeviceItem(deviceInfo, connMode);
            }
            return uiDevice;
        }

        private SROConnectionMode GetSROConnectionMode(ConnectionType connectionType)
        {
            SROConnectionMode sroConnectionMode = SROConnectionMode.USB;
            // The switch matches whole values only. A combined flag value such as USB | Satellite
            // falls to default and maps to USB, as does any unlisted type.
            switch (connectionType)
            {
                case ConnectionType.USB:
                    sroConnectionMode = SROConnectionMode.USB;
                    break;
                case ConnectionType.BLE:
                    sroConnectionMode = SROConnectionMode.BluetoothLE;
                    break;
                case ConnectionType.Satellite:
                    sroConnectionMode = SROConnectionMode.Satellite;
                    break;
                default:
                    return sroConnectionMode;
            }
            return sroConnectionMode;
        }
    }
}
