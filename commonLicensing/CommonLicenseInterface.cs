using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonLicenseInterfaceWrapper;

namespace commonLicensing
{
    /// <summary>
    /// The program's calls to the licence server, made through the vendor licensing client (037);
    /// that client's stand-in refuses every request and answers with empty lists.
    /// </summary>
    public static class CommonLicenseInterface
    {
        private static string _hostId = string.Empty;
        private static ApplicationType _applicationType;
        private static string _logFolder;
        private static string _licenseServer;

        /// <summary>
        /// Keeps what every later request is made with: this computer's host ID as the device, the
        /// application, the client's log folder (created here) and the licence server's address.
        /// </summary>
        public static void InitializeLicensing(string hostId, ApplicationType applicationType, string logFolder, string licenseServer)
        {
            Directory.CreateDirectory(logFolder);
            _hostId = hostId;
            _applicationType = applicationType;
            _logFolder = logFolder;
            _licenseServer = licenseServer;
        }

        private static CommonClientLicensingInterface CreateClient()
        {
            var config = new ConfigInfo { fnoServerURL = _licenseServer };
            if (_logFolder != null)
                config.loggerOutputFilePath = Path.Combine(_logFolder, "Licensing.log");
            return new CommonClientLicensingInterface(config, new DeviceInfo { deviceId = _hostId, deviceType = _applicationType.ToString() });
        }

        /// <summary>
        /// The serial numbers of the devices that hold a licence of the activation ID.
        /// </summary>
        /// <param name="option">No file shows what it selects; the client's query takes no such flag.</param>
        public static IEnumerable<string> GetDevicesQuery(string activationId, bool option)
        {
            using (var client = CreateClient())
            {
                return client.getDevicesQuery(activationId, string.Empty).Select(entry => entry.deviceId).ToList();
            }
        }
    }

    /// <summary>The application that asks the licence server.</summary>
    public enum ApplicationType
    {
        CPS2_0_MAIN_APPLICATION
    }
}
