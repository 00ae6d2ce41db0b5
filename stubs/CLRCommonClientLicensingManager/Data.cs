// Stand-in for the data types of the vendor licensing client (CLRCommonClientLicensingManager_v120):
// plain holders of the members that CommonLicenseInterfaceWrapper reads and writes.
using System.Collections.Generic;

namespace MSI
{
    public class ProxyInfo
    {
        public bool proxyRequired { get; set; }
        public string proxyServerURL { get; set; }
        public string proxyPort { get; set; }
        public bool authRequired { get; set; }
        public string password { get; set; }
        public string userName { get; set; }
    }

    public class ConfigInfo
    {
        public ProxyInfo proxyInfo { get; set; } = new ProxyInfo();
        public string fnoUserName { get; set; }
        public string fnoPassword { get; set; }
        public string fneServerURL { get; set; }
        public string fnoServerURL { get; set; }
        public string batchResponsePath { get; set; }
        public string trustedStoragePath { get; set; }
        public string dllFilePath { get; set; }
        public int serverResponseTimeout { get; set; }
        /// <summary>The SSL type as its number (SSLTYPE_NONE = 0 ...).</summary>
        public int sslRequired { get; set; }
        public string sslCertFileName { get; set; }
        public string sslClientCertFileName { get; set; }
        public string sslPassphrase { get; set; }
        public string configLogFilePath { get; set; }
        public string loggerOutputFilePath { get; set; }
    }

    public class DeviceInfo
    {
        public string deviceId { get; set; }
        public string deviceAlias { get; set; }
        public string deviceType { get; set; }
    }

    public class ActivationInfo
    {
        public int activationCount { get; set; }
        public string activationId { get; set; }
    }

    public class FeatureInfo
    {
        public FeatureInfo() { }

        public FeatureInfo(string featureName, string featureVersion)
        {
            this.featureName = featureName;
            this.featureVersion = featureVersion;
        }

        public string featureName { get; set; }
        public string featureVersion { get; set; }
    }

    public class FeatureInfoCount
    {
        public string featureName { get; set; }
        public string featureVersion { get; set; }
        public int featureCount { get; set; }
    }

    public class FeatureProperties
    {
        public string expirationDate { get; set; }
        public bool isPermanent { get; set; }
        public bool isUnlimited { get; set; }
        public FeatureInfoCount featureInfoCount { get; set; }
        public string vendorString { get; set; }
        public string notice { get; set; }
    }

    public class DeviceRequest
    {
        public List<ActivationInfo> activationInfoList { get; set; } = new List<ActivationInfo>();
        public DeviceInfo deviceInfo { get; set; }
        public List<FeatureInfoCount> featureInfoCountList { get; set; } = new List<FeatureInfoCount>();
    }

    public class DeviceCapabilityResponse
    {
        public int binaryResponseSize { get; set; }
        public byte[] binaryResponse { get; set; } = new byte[0];
        public DeviceInfo deviceInfo { get; set; }
    }

    public class QueryFeatureResponse
    {
        public List<FeatureProperties> featurePropertiesList { get; set; } = new List<FeatureProperties>();
        public IDictionary<string, string> dictionary { get; set; } = new Dictionary<string, string>();
    }

    public class ProductInfo
    {
        public string productName { get; set; }
        public string productVersion { get; set; }
    }

    public class LineItem
    {
        public IDictionary<string, string> dictionary { get; set; } = new Dictionary<string, string>();
        public List<ProductInfo> productInfoList { get; set; } = new List<ProductInfo>();
        public bool isTrustedType { get; set; }
        public string activationId { get; set; }
        public string expirationDate { get; set; }
        public bool isPermanent { get; set; }
        public int totalCount { get; set; }
        public int availableCount { get; set; }
    }

    public class EntitlementResponse
    {
        public List<LineItem> lineItemList { get; set; } = new List<LineItem>();
    }

    public class GetEntitlementResponse
    {
        public List<EntitlementResponse> entitlementResponseList { get; set; } = new List<EntitlementResponse>();
    }

    public class Entry
    {
        public string deviceId { get; set; }
    }
}
