/*
 * Wraps an MSI.DeviceInfo carrying a device's ID, alias and type. It is passed to the client
 * constructor and appears inside requests and responses, sharing its inner object through the
 * implicit conversions.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class DeviceInfo
    {
        private MSI.DeviceInfo wrapped = new MSI.DeviceInfo();
        
          static DeviceInfo() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        /// <summary>
        /// The field initializer has already made an inner object; this constructor swaps in a
        /// fresh one.
        /// </summary>
        public DeviceInfo()
        {
            wrapped = new MSI.DeviceInfo();
        }

        public static implicit operator MSI.DeviceInfo(DeviceInfo parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator DeviceInfo(MSI.DeviceInfo parameter)
        {
            return new DeviceInfo() { wrapped = parameter };
        }

        public string deviceId { get => wrapped.deviceId; set => wrapped.deviceId = value; }
        public string deviceAlias { get => wrapped.deviceAlias; set => wrapped.deviceAlias = value; }

        public string deviceType { get => wrapped.deviceType; set => wrapped.deviceType = value; }
    }
}
