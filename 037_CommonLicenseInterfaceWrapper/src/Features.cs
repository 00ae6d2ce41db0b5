/*
 * Declares the status codes and SSL modes used by the wrappers, plus two more wrapper classes.
 * FeatureProperties describes one licensed feature in a query result, and FeatureInfoCount holds a
 * feature name, version and count. Both forward each property to an inner MSI object and convert
 * implicitly in both directions.
 */
namespace CommonLicenseInterfaceWrapper
{
    /// <summary>
    /// The client's Error method casts the raw code to this enum by number, so the members must
    /// keep their order: CLL_SUCCESS is 0 and each later member adds one, up to
    /// CLL_HOSTID_FORBIDDEN_CHARS_ERROR at 12.
    /// </summary>
    public enum CllCode : int
    {
        CLL_SUCCESS = 0,
        CLL_SERVER_ERROR,
        CLL_SERVER_DOWN,
        CLL_NO_LICENSE_AVAILABLE,
        CLL_ERROR,
        CLL_DEVICEID_MISMATCH,
        CLL_HOSTID_LENGTH_ERROR,
        CLL_SSL_CERTIFICATE_FILE_NOT_FOUND,
        CLL_SSL_CACERT_ERROR,
        CLL_SSL_LOCALCERT_ERROR,
        CLL_SSL_CERTLOAD_ERROR,
        CLL_SSL_CONNECT_ERROR,
        CLL_HOSTID_FORBIDDEN_CHARS_ERROR
    };

    /// <summary>
    /// ConfigInfo.sslRequired stores these as ints, 0 to 3 in declaration order.
    /// </summary>
    public enum SSLTypeCode : int
    {
        SSLTYPE_NONE = 0,
        SSLTYPE_NO_AUTH,
        SSLTYPE_SERVER_AUTH,
        SSLTYPE_MUTUAL_AUTH,
    };

    public class FeatureProperties
    {
        private MSI.FeatureProperties wrapped = new MSI.FeatureProperties();

        static FeatureProperties() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.FeatureProperties(FeatureProperties parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator FeatureProperties(MSI.FeatureProperties parameter)
        {
            return new FeatureProperties() { wrapped = parameter };
        }

        public string expirationDate { get => wrapped.expirationDate; set => wrapped.expirationDate = value; }
        public bool isPermanent { get => wrapped.isPermanent; set => wrapped.isPermanent = value; }
        public bool isUnlimited { get => wrapped.isUnlimited; set => wrapped.isUnlimited = value; }
        /// <summary>
        /// Each get returns a new wrapper around the inner count object, so edits to the wrapper's
        /// properties reach these feature properties.
        /// </summary>
        public FeatureInfoCount featureInfoCount { get => wrapped.featureInfoCount; set => wrapped.featureInfoCount = value; }
        public string vendorString { get => wrapped.vendorString; set => wrapped.vendorString = value; }
        public string notice { get => wrapped.notice; set => wrapped.notice = value; }
    }

    public class FeatureInfoCount
    {
        private MSI.FeatureInfoCount wrapped = new MSI.FeatureInfoCount();

        static FeatureInfoCount() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.FeatureInfoCount(FeatureInfoCount parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator FeatureInfoCount(MSI.FeatureInfoCount parameter)
        {
            return new FeatureInfoCount() { wrapped = parameter };
        }

        public string featureName { get => wrapped.featureName; set => wrapped.featureName = value; }
        public string featureVersion { get => wrapped.featureVersion; set => wrapped.featureVersion = value; }
        /// <summary>
        /// DeviceRequest carries a list of these; the count is a plain int with no range check
        /// here.
        /// </summary>
        public int featureCount { get => wrapped.featureCount; set => wrapped.featureCount = value; }
    }
}
