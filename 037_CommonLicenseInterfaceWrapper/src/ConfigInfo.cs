/*
 * Wraps an MSI.ConfigInfo that holds the client's settings: server URLs and credentials, storage
 * and log paths, the response timeout, SSL options and proxy details. Every property reads or
 * writes the inner object directly, and the implicit conversions pass that same inner object to
 * and from MSI code.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class ConfigInfo
    {
        private MSI.ConfigInfo wrapped = new MSI.ConfigInfo();

        static ConfigInfo() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        /// <summary>
        /// Replaces the inner object created by the field initializer with another new one; the
        /// conversion operator below then replaces it again with the given object.
        /// </summary>
        public ConfigInfo()
        {
            wrapped = new MSI.ConfigInfo();
        }

        public static implicit operator MSI.ConfigInfo(ConfigInfo parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator ConfigInfo(MSI.ConfigInfo parameter)
        {
            // A null parameter yields a wrapper whose properties all throw NullReferenceException.
            return new ConfigInfo() { wrapped = parameter };
        }
        
        /// <summary>
        /// Each get returns a new ProxyInfo around the inner proxy object, so property edits on it
        /// reach this configuration; setting null throws in the ProxyInfo conversion.
        /// </summary>
        public ProxyInfo proxyInfo { get => wrapped.proxyInfo; set => wrapped.proxyInfo = value; }
        public string fnoUserName { get => wrapped.fnoUserName; set => wrapped.fnoUserName = value; }
        public string fnoPassword { get => wrapped.fnoPassword; set => wrapped.fnoPassword = value; }
        public string fneServerURL { get => wrapped.fneServerURL; set => wrapped.fneServerURL = value; }
        public string fnoServerURL { get => wrapped.fnoServerURL; set => wrapped.fnoServerURL = value; }
        public string batchResponsePath { get => wrapped.batchResponsePath; set => wrapped.batchResponsePath = value; }
        public string trustedStoragePath { get => wrapped.trustedStoragePath; set => wrapped.trustedStoragePath = value; }
        public string dllFilePath { get => wrapped.dllFilePath; set => wrapped.dllFilePath = value; }
        public int serverResponseTimeout { get => wrapped.serverResponseTimeout; set => wrapped.serverResponseTimeout = value; }
        /// <summary>
        /// Stored as an int by enum number: SSLTYPE_SERVER_AUTH is written as 2, and an inner 2
        /// reads back as SSLTYPE_SERVER_AUTH.
        /// </summary>
        public SSLTypeCode sslRequired { get => (SSLTypeCode)wrapped.sslRequired; set => wrapped.sslRequired = (int)value; }
        public string sslCertFileName { get => wrapped.sslCertFileName; set => wrapped.sslCertFileName = value; }
        public string sslClientCertFileName { get => wrapped.sslClientCertFileName; set => wrapped.sslClientCertFileName = value; }
        public string sslPassphrase { get => wrapped.sslPassphrase; set => wrapped.sslPassphrase = value; }
        public string configLogFilePath { get => wrapped.configLogFilePath; set => wrapped.configLogFilePath = value; }
        public string loggerOutputFilePath { get => wrapped.loggerOutputFilePath; set => wrapped.loggerOutputFilePath = value; }

    }
}
