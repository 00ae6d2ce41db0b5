/*
 * Discovers virtual radios by reading .xpba files from the virtual device folder and announcing
 * each one through the deviceAttached event, as the single detector instance for simulated
 * devices. Start resolves the folder and launches the scan on a background task;
 * ScanVirtualDevices decodes each file into a DeviceInfo and PbaObject pair and hands it to
 * AttachDevice. AttachDevice stamps the connection as virtual, assigns a VR_ ID from a shared
 * counter, buffers the pair in VirtualDeviceManager and builds a VirtualRadioProfile whose PID and
 * RadioType depend on the device class. DetachDevice raises deviceDetached, which
 * VirtualAlveVioice uses when it simulates a reconnect after a write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.DeviceDiscovery;
using Pritatro.Common.Communication.Pba;

namespace Common.Communication.Simulator
{
    public class VirtualDeviceDetector : SingletonBase<VirtualDeviceDetector>, IDeviceDetector
    {
        #region Fields and properties
        /// <summary>
        /// Written into an Astro device's SoftwareVersion when it has none.
        /// </summary>
        private const string NotAvailable = "N/A";
        private readonly string VirtualRadioIDPrefix = "VR_";

        /// <summary>
        /// Incremented on every attach that does not keep its RadioID, so IDs run VR_0, VR_1 and so
        /// on in attach order; Stop does not reset it.
        /// </summary>
        private int VirtualRadioCounter;
        public event DeviceEventHandler deviceAttached;
        public event DeviceEventHandler deviceDetached;
        #endregion

        #region IDeviceDetector implementation
        public DeviceDetectorType DetectorType
        {
            get
            {
                return DeviceDetectorType.Virtual;
            }
        }

        private string VRPath = string.Empty;

        /// <summary>
        /// Prefers VRDefinitions.VirtualDeviceFolder; if reading it throws, logs the error and
        /// falls back to the folder named VirtualDeviceFolderName next to this assembly.
        /// </summary>
        private string GetVRDirectoryPath()
        {
            var vrPath = string.Empty;
            try
            {
                vrPath = VRDefinitions.VirtualDeviceFolder;
            }
            catch (System.Exception e)
            {
                TraceLogger.Instance.WriteError("Get virtual folder failed, error message:", e);
                vrPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), VRDefinitions.VirtualDeviceFolderName);
            }

            return vrPath;
        }

        /// <summary>
        /// Returns true on every path, including a missing folder and a caught exception.
        /// </summary>
        public bool Start()
        {
            try
            {
                VRPath = GetVRDirectoryPath();
                TraceLogger.Instance.WriteInfo("Virtual radio path: {0}", VRPath);
                if (!Directory.Exists(VRPath))
                {
                    TraceLogger.Instance.WriteInfo("Not found VR path");
                    return true;
                }

                InitEnv();

                // The scan runs on a thread-pool task, so Start returns before any device is
                // attached and the scan's returned list is discarded.
                Task.Run(() => ScanVirtualDevices());
            }
            catch (Exception ex)
            {
                TraceLogger.Instance.WriteError("Catch error on VR starting, message {0}", ex);
            }     
            return true;
        }

        public void Stop()
        {
        }
        #endregion IDeviceDetector

        #region Device Message handling

        public bool DeviceChanged(OriginalPnPMsg pnpMsg)
        { return true; }

        private void InitEnv()
        {
        }

        /// <summary>
        /// Attaches every decodable .xpba file with forceAttach and keepRadioID false, so OTAP and
        /// RRP devices are buffered but not announced; the result lists the DeviceInfo of each
        /// decoded file, announced or not.
        /// </summary>
        public List<DeviceInfo> ScanVirtualDevices()
        {
            List<DeviceInfo> virtualDevices = new List<DeviceInfo>();
            if (!Directory.Exists(VRPath))
                return virtualDevices;


            IEnumerable<string> files = Directory.EnumerateFiles(VRPath, "*.xpba");

            foreach (var file in files)
            {
                var pbaInfo = ReadXpba(file);
                if (pbaInfo != null)
                {
                    AttachDevice(pbaInfo.Value, false, false);
                    virtualDevices.Add(pbaInfo.Value.Key);
                }
            }

            return virtualDevices;
        }

        /// <summary>
        /// Decodes a file only when CombineTool recognises it as the enhanced format, taking the
        /// serialized PBA from part 0 and the DeviceInfo from part 1; empty files and other formats
        /// give null.
        /// </summary>
        private KeyValuePair<DeviceInfo, PbaObject>? ReadXpba(string path)
        {
            byte[] encodedData = File.ReadAllBytes(path);

            if (encodedData == null || encodedData.Length == 0)
            {
                return null;
            }

            var xpbaHead = new byte[4];
            Array.Copy(encodedData, xpbaHead, 4);
            if (CombineTool.IsPbaPlus_enhanced(encodedData))
            {
                List<byte[]> xpbaParts = CombineTool.Decode(encodedData);
                return new KeyValuePair<DeviceInfo, PbaObject>(
                    (DeviceInfo)CombineTool.ByteArrayToObject(xpbaParts[1]),
                    PbaObject.DeserializeFromBytes(xpbaParts[0]));
            }

            return null;
        }

        /// <summary>
        /// Mutates device.Key in place: ensures a ConnectionInfo, sets it to Virtual and, unless
        /// keepRadioID is set, replaces RadioID. The event fires when forceAttach is true or the
        /// device is neither OTAP nor RRP, and the method returns false in every case.
        /// </summary>
        public bool AttachDevice(KeyValuePair<DeviceInfo, PbaObject> device, bool forceAttach, bool keepRadioID = false)
        {
            DeviceInfo devInfo = device.Key;
            if (devInfo.ConnectionInfo == null)
                devInfo.ConnectionInfo = new ConnectionInfo();

            devInfo.ConnectionInfo.ConnectionType = ConnectionType.Virtual;

            if (!keepRadioID)
                devInfo.RadioID = VirtualRadioIDPrefix + Convert.ToString(this.VirtualRadioCounter++);

            VirtualDeviceManager.Instance.CorrectAndBufferDevice(device);

            IRadioProfile radioProf = new VirtualRadioProfile()
            {
                Device = device,
                RadioID = devInfo.RadioID,
            };
            // Throws ArgumentException for device classes other than Astro or PCR, after the
            // device has already been buffered and given an ID.
            SetDeviceTypeSpecificFields(devInfo, radioProf);
            if (forceAttach || 
                (!devInfo.IsOtapDevice() &&
                !devInfo.IsRRPDevice() ))
            {
                DeviceMsgEventArgs arg = new DeviceMsgEventArgs()
                {
                    PnPAction = DevPnPAction.DEV_ATTACHED,
                };
                arg.RadioInfoSet.Add(radioProf);

                if (deviceAttached != null)
                    deviceAttached.Invoke(this, arg);
            }
            return false;
        }
                       
        /// <summary>
        /// Reattaches the first buffered device matching connType and serialNumber, forcing the
        /// event; nothing happens when none match.
        /// </summary>
        public void AttachDevice(ConnectionType connType, string serialNumber)
        {
            var buffered = VirtualDeviceManager.Instance.GetBufferedDevices(connType, serialNumber);
            if (buffered.Count > 0)
            {
                AttachDevice(buffered[0], true);
            }
        }

        public void DetachDevice(ConnectionType connType, string serialNumber)
        {
        }

        /// <summary>
        /// Raises deviceDetached for the given profile and always returns true; the manager's
        /// buffer is not touched here.
        /// </summary>
        public bool DetachDevice(IRadioProfile radioProf)
        {
            DeviceMsgEventArgs arg = new DeviceMsgEventArgs();
            arg.PnPAction = DevPnPAction.DEV_DETACHED;
            arg.RadioInfoSet.Add(radioProf);
            if (deviceDetached != null)
                deviceDetached(this, arg);
            return true;
        }

        /// <summary>
        /// Gives Astro devices PID 99999 and PCR devices PID 99998, the two PIDs
        /// VirtualDeviceFactory registers for creating virtual radios.
        /// </summary>
        private static void SetDeviceTypeSpecificFields(DeviceInfo devInfo, IRadioProfile radioProf)
        {
            if (devInfo is AstroDeviceInfo)
            {
                radioProf.PID = "99999";
                radioProf.RadioType = RadioType.G2Astro;

                if(devInfo.SoftwareVersion == null)
                    devInfo.SoftwareVersion = NotAvailable;

            }
            else if (devInfo is PCRDeviceInfo)
            {
                radioProf.PID = "99998";
                radioProf.RadioType = RadioType.PdcG5;

                // MNP300 and MNP200 use their serial number as RadioID and report an Ethernet
                // connection, overriding the VR_ ID and Virtual type set in AttachDevice; other
                // PCR devices are put in BOOTROM work mode.
                if (devInfo.Family == ProductFamily.MNP300 || devInfo.Family == ProductFamily.MNP200)
                {
                    devInfo.RadioID = devInfo.SerialNumber;
                    (radioProf as VirtualRadioProfile).RadioID = devInfo.SerialNumber;
                    devInfo.ConnectionInfo.ConnectionType = ConnectionType.Ethernet;

                }
                else
                {
                    ((PCRDeviceInfo)devInfo).DeviceWorkMode = RRPWorkMode.BOOTROM;
                }
            }
            else
            {
                throw new ArgumentException("Unsupported device type!", "devInfo");
            }
        }
        #endregion Device Message handling
    }
}
