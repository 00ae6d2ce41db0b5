/*
 * Wraps an MSI.Entry, one result of the client's getDevicesQuery, exposing only its device ID and
 * converting implicitly to and from the inner type.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class Entry
    {
        private MSI.Entry wrapped = new MSI.Entry();

        static Entry() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        /// <summary>
        /// Keeps the inner entry created by the field initializer.
        /// </summary>
        public Entry()
        {
        }

        public static implicit operator MSI.Entry(Entry parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator Entry(MSI.Entry parameter)
        {
            return new Entry() { wrapped = parameter };
        }

        public string deviceId { get => wrapped.deviceId; set => wrapped.deviceId = value; }
    }
}
