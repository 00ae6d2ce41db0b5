/*
 * Wraps an MSI.DeviceCapabilityResponse, the server reply that the client's request methods return
 * and that queryFeaturesFromResponse takes back. It exposes the binary payload, the payload size
 * and the device details.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class DeviceCapabilityResponse
    {
        private MSI.DeviceCapabilityResponse wrapped = new MSI.DeviceCapabilityResponse();

        static DeviceCapabilityResponse()
        {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.DeviceCapabilityResponse(DeviceCapabilityResponse parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator DeviceCapabilityResponse(MSI.DeviceCapabilityResponse parameter)
        {
            return new DeviceCapabilityResponse() { wrapped = parameter };
        }

        /// <summary>
        /// The size and the byte array are set separately; nothing here keeps the size equal to the
        /// array's length.
        /// </summary>
        public int binaryResponseSize { get => wrapped.binaryResponseSize; set => wrapped.binaryResponseSize = value; }
        public byte[] binaryResponse { get => wrapped.binaryResponse; set => wrapped.binaryResponse = value; }
        public DeviceInfo deviceInfo { get => wrapped.deviceInfo; set => wrapped.deviceInfo = value; }
    }
}
