using System.Collections.Generic;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Body of the device's "licenseInventory" reply: the licensed features.
    /// </summary>
    public class LicenseInventory
    {
        public List<License> licenseInventory { get; set; }
    }

    public class License
    {
        public string featureName { get; set; }
    }
}
