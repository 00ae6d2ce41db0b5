/*
 * A singleton that simulates opening and closing LE systems, using the list VirtualLEDevices loads
 * when the manager is created. OpenVirtualLE and CloseVirtualLE scan that list under _criSec for
 * the first system whose details match. On a match they start a background task that attaches or
 * detaches each of that system's device serials as UsbHost through VirtualDeviceDetector. They
 * return true as soon as a match is found, before any attach or detach has run.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CommonUtil = Pritatro.Common.Communication.CommonUtil;

namespace Common.Communication.Simulator
{
    public class VirtualLeManager
    {
        /// <summary>
        /// Open and Close check this for null and then report no match.
        /// </summary>
        private readonly VirtualLEDevices _LEDevices;

        private VirtualLeManager()
        {
            // This runs inside the Instance lock, so the LE list is loaded once, before the first
            // caller gets the manager.
            _LEDevices = VirtualLEDevices.LoadFromFile();
        }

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

        public static VirtualLeManager Instance
        {
            get
            {
                lock (_criSec)
                {
                    if (null == _instance)
                    {
                        _instance = new VirtualLeManager();
                    }
                }

                return _instance;
            }
        }

        private void OnOpenLE(LESystemDevicesInfo leDevsInfo)
        {
            // The 50 ms wait happens on the background task, so the caller of OpenVirtualLE is not
            // held up by it.
            Thread.Sleep(50);
            foreach (var devSerial in leDevsInfo.DeviceIdList)
            {
                // Every serial of the matched system is attached as UsbHost, whatever its entry in
                // the device type map.
                CommonUtil.SingletonBase<VirtualDeviceDetector>.Instance().AttachDevice(CommonUtil.ConnectionType.UsbHost, devSerial);
            }
        }

        private void OnCloseLE(LESystemDevicesInfo leDevsInfo)
        {
            foreach (var devSerial in leDevsInfo.DeviceIdList)
            {
                CommonUtil.SingletonBase<VirtualDeviceDetector>.Instance().DetachDevice(CommonUtil.ConnectionType.UsbHost, devSerial);
            }
        }

        public bool CloseVirtualLE(CommonUtil.PCRIPSystemInfo leInfo)
        {
            bool retVal = false;

            lock (_criSec)
            {
                if (_LEDevices != null)
                {
                    foreach (var le in _LEDevices.LESysDeviceList)
                    {
                        if (LeInfoMatched(leInfo, le.LESystem))
                        {
                            retVal = true;
                            // The task is not awaited. A true result means a system matched, not
                            // that its devices are already detached.
                            Task.Factory.StartNew(() => { OnCloseLE(le); });
                            // Only the first matching system is handled, even if later entries
                            // match too.
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Two systems match only if all five checks pass: authentication key, local type, remote
        /// host, port and alias. Keys are compared element by element after a length check. For
        /// example, keys of equal length that differ only at index 3 do not match. A null key on
        /// either side throws instead of returning false.
        /// </summary>
        private static bool LeInfoMatched(CommonUtil.PCRIPSystemInfo source, CommonUtil.PCRIPSystemInfo target)
        {
            //auth key
            if (source.AuthenticationKey.Length != target.AuthenticationKey.Length)
            {
                return false;
            }
            for (int i = 0; i < source.AuthenticationKey.Length; i++)
            {
                if (source.AuthenticationKey[i] != target.AuthenticationKey[i])
                {
                    return false;
                }
            }


            //local type
            if (source.LocalType != target.LocalType)
            {
                return false;
            }

            //remote host
            if (source.RemoteHostNameOrAddress != target.RemoteHostNameOrAddress)
            {
                return false;
            }

            //remote port
            if (source.RemotePort != target.RemotePort)
            {
                return false;
            }

            //alias
            if (source.SystemAlias != target.SystemAlias)
            {
                return false;
            }

            return true;
        }

        public bool OpenVirtualLE(CommonUtil.PCRIPSystemInfo leInfo)
        {
            bool retVal = false;

            lock (_criSec)
            {
                if (_LEDevices != null)
                {
                    foreach (var le in _LEDevices.LESysDeviceList)
                    {

                        if (LeInfoMatched(leInfo, le.LESystem))
                        {
                            retVal = true;
                            // The lambda captures le, which is declared inside the foreach, so the
                            // task gets the matched system even after the loop exits.
                            Task.Factory.StartNew(() => { OnOpenLE(le); });
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        #region Singleton
        private static VirtualLeManager _instance = null;
        /// <summary>
        /// Instance creation and both LE-list scans lock on this object, so an open and a close
        /// cannot scan the list at the same time.
        /// </summary>
        private static readonly object _criSec = new object();

        #endregion
    }
}
