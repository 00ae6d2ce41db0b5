/*
 * A lazily created singleton that buffers simulated devices, each a pair of device info and
 * PbaObject, in lists keyed by connection type. On construction it loads the DeviceTypeMap.
 * CorrectAndBufferDevice uses that map to overwrite a device's connection type and radio ID by
 * serial number, then appends the device. GetBufferedDevices returns the buffered pairs whose
 * serial matches. If the map is missing or fails to load, no device is ever buffered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonUtil =Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;

namespace Common.Communication.Simulator
{
    public class VirtualDeviceManager
    {
        /// <summary>
        /// Only UsbHost and UsbFencing get a list. Devices of any other connection type are not
        /// buffered.
        /// </summary>
        private readonly Dictionary<CommonUtil.ConnectionType, List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>>> _deviceListDic;
        private DeviceTypeMap _devTypeMap;

        #region Singleton
        private static VirtualDeviceManager _instance = null;
        /// <summary>
        /// This one lock guards both creating the instance and reading the buffered lists.
        /// </summary>
        private static readonly object _criSec = new object();

        public static VirtualDeviceManager Instance
        {
            get
            {
                // Taking the lock before the null check means two threads reaching Instance first
                // still create only one manager.
                lock (_criSec)
                {
                    if (null == _instance)
                    {
                        _instance = new VirtualDeviceManager();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Falls back to the executing assembly's folder when there is no entry assembly.
        /// </summary>
        private static String GetFilePath()
        {
            string path = string.Empty;
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
            {
                path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\VirtualRadios\\DeviceTypeList.xml";
            }
            else
            {
                path = VRDefinitions.VirtualDeviceFolder + "\\DeviceTypeList.xml";
            }
            return path;
        }

        private VirtualDeviceManager()
        {
            _deviceListDic = new Dictionary<CommonUtil.ConnectionType, List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>>>
            {
                {CommonUtil.ConnectionType.UsbHost, new List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>>()},
                {CommonUtil.ConnectionType.UsbFencing, new List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>>()}
            };

            _devTypeMap = null;

            // Init runs inside the Instance lock, so loading the map finishes before any caller
            // gets the manager.
            Init();
        }

        private void Init()
        {
            try
            {
                // An exception is logged and leaves _devTypeMap null, which makes
                // CorrectAndBufferDevice drop every device.
                _devTypeMap = DeviceTypeMap.LoadFromFile();
            }
            catch (Exception ex)
            {
                CommonUtil.TraceLogger.Instance.WriteError("Failed to load device map list, error: {0}", ex.Message);
            }
        }
        #endregion

        public List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>> GetBufferedDevices(CommonUtil.ConnectionType connType, string serialNumber)
        {
            // A new list is built under the lock, so the caller can enumerate it after the lock is
            // released.
            List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>> ret = new List<KeyValuePair<CommonUtil.DeviceInfo, PbaObject>>();
            lock (_criSec)
            {
                if (_deviceListDic.ContainsKey(connType))
                {
                    // The comparison is ordinal and case-sensitive: "ab12" does not match "AB12".
                    // A null serialNumber matches entries whose serial is also null.
                    foreach (var device in _deviceListDic[connType].Where(device => string.Equals(serialNumber, device.Key.SerialNumber, StringComparison.Ordinal)))
                    {
                        ret.Add(device);
                    }
                }
            }

            return ret;
        }

        public void DetachDevice(CommonUtil.ConnectionType connType, string serialNumber)
        {

        }

        public void CorrectAndBufferDevice(KeyValuePair<CommonUtil.DeviceInfo, PbaObject> device)
        {
            // With no map loaded, the device is dropped without any log.
            if(_devTypeMap == null)
                return;

            // The dictionary lookup throws if the device's SerialNumber is null.
            if (_devTypeMap.DeviceTypeList.ContainsKey(device.Key.SerialNumber))
            {
                device.Key.ConnectionInfo.ConnectionType = _devTypeMap.DeviceTypeList[device.Key.SerialNumber].ConnType;
                device.Key.RadioID = _devTypeMap.DeviceTypeList[device.Key.SerialNumber].RadioID.ToString();
            }

            // The list is chosen after the correction. For example, a device reported as
            // UsbFencing that the map lists as UsbHost goes into the UsbHost list.
            if (_deviceListDic.ContainsKey(device.Key.ConnectionInfo.ConnectionType))
            {
                _deviceListDic[device.Key.ConnectionInfo.ConnectionType].Add(device);
            }
        }
    }
}
