/*
 * Shapes the JSON body of the device's inventory reply: DeviceInventory wraps one InnerInventory
 * under the key deviceInventory. Every inner field is a string, named as the JSON field.
 */
namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Body of the device's "deviceInventory" and "password" replies.
    /// </summary>
    public class DeviceInventory
    {
        /// <summary>
        /// Stays null if the body has no deviceInventory object, and reading its fields then throws
        /// NullReferenceException.
        /// </summary>
        public InnerInventory deviceInventory { get; set; }
    }

    /// <summary>
    /// The device's inventory fields, named as in its JSON.
    /// </summary>
    public class InnerInventory
    {
        public string fwVersion { get; set; }
        public string imei { get; set; }
        public string model { get; set; }
        public string manufacturer { get; set; }
        public string inactivityTimer { get; set; }
        public string staged { get; set; }
        public string serialNumber { get; set; }
        public string mode { get; set; }
        public string rmVersion { get; set; }
        public string lastPackage { get; set; }
        public string certificates { get; set; }
        /// <summary>
        /// Held as text like every other field, so comparing it with a number needs parsing first.
        /// </summary>
        public string resultCode { get; set; }
        public string currentDevConfigVer { get; set; }
        public string supportedDevConfigVer { get; set; }
        public string bpHostFwVersion { get; set; }
        public string bpModelNumber { get; set; }
        public string bpCodeplugVersion { get; set; }
        public string mcifProfileName { get; set; }
        public string mcifVersion { get; set; }
    }
}
