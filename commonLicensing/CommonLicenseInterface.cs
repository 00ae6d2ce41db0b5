using System.Collections.Generic;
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
        /// <summary>
        /// The serial numbers of the devices that hold a licence of the activation ID.
        /// </summary>
        /// <param name="option">No file shows what it selects; the client's query takes no such flag.</param>
        public static IEnumerable<string> GetDevicesQuery(string activationId, bool option)
        {
            using (var client = new CommonClientLicensingInterface(new ConfigInfo(), new DeviceInfo()))
            {
                return client.getDevicesQuery(activationId, string.Empty).Select(entry => entry.deviceId).ToList();
            }
        }
    }
}
