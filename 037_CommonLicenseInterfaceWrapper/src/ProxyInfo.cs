/*
 * Wraps an MSI.ProxyInfo holding the proxy settings for ConfigInfo: whether a proxy and proxy
 * authentication are needed, the server URL and port, and the credentials. Each property reads or
 * writes the inner object.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class ProxyInfo
    {
        private MSI.ProxyInfo wrapped = new MSI.ProxyInfo();
        
        static ProxyInfo() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        /// <summary>
        /// Keeps the inner object from the field initializer, which the conversion operator then
        /// replaces.
        /// </summary>
        public ProxyInfo()
        {
        }

        public static implicit operator MSI.ProxyInfo(ProxyInfo parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator ProxyInfo(MSI.ProxyInfo parameter)
        {
            return new ProxyInfo() { wrapped = parameter };
        }

        public bool proxyRequired { get => wrapped.proxyRequired; set => wrapped.proxyRequired = value; }
        public string proxyServerURL { get => wrapped.proxyServerURL; set => wrapped.proxyServerURL = value; }
        /// <summary>
        /// The port is kept as a string and passed on unparsed.
        /// </summary>
        public string proxyPort { get => wrapped.proxyPort; set => wrapped.proxyPort = value; }
        public bool authRequired { get => wrapped.authRequired; set => wrapped.authRequired = value; }
        public string password { get => wrapped.password; set => wrapped.password = value; }
        public string userName { get => wrapped.userName; set => wrapped.userName = value; }
    }
}
