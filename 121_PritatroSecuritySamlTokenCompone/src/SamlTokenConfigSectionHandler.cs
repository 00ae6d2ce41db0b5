/*
 * Turns the SamlTokenConfiguration section into a list of CertificateObj entries: one per
 * ClientCertificate child, then one built from the first ServerCertificate child. Create checks
 * the section, feeds each element to ParseConfigSection to map its attributes onto typed
 * properties, and then sets certificateType so callers can tell client entries from the server
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;

using Pritatro.Common.LegacyCustomException;

namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// Represents a certificate element from the custom configuration section SamlTokenConfiguration
    /// </summary>
    public class CertificateObj
    {
        public StoreLocation storeLocation
        {
            get; set;
        }

        public StoreName storeName
        {
            get; set;
        }

        public X509FindType findType
        {
            get; set;
        }

        /// <summary>
        /// Holds the raw Value attribute string, which is meant to be matched according to
        /// findType.
        /// </summary>
        public Object value
        {
            get; set;
        }

        public String clientType
        {
            get; set;
        }

        public String certificateType
        {
            get; set;
        }
    }

    /// <summary>
    /// Handler class to retrieve data from SamlTokenConfiguration
    /// </summary>
    public class SamlTokenConfigSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Creates the list of client and server certificates from the configuration section.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="configContext"></param>
        /// <param name="section"></param>
        /// <returns>list of CertificateObj objects</returns>
        public object Create(Object parent, Object configContext, XmlNode section)
        {
            // An empty section is rejected before any XML parsing happens.
            if (string.IsNullOrEmpty(section.InnerXml))
            {
                throw new LegacyCommonException(CommonErrorCode.SamlConfigSectionMissing);
            }

            XElement samlAuthorityXElement = XElement.Parse(section.OuterXml);
            IEnumerable<XElement> samlAuthority =
                samlAuthorityXElement.Elements("ClientCertificate");

            // At least one ClientCertificate is required, and Elements only matches direct
            // children of the section root.
            if (!samlAuthority.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.SamlConfigSectionMissing);
            }

            // Element returns only the first ServerCertificate child, so any later ones are
            // ignored.
            XElement ServerCertConfigElement = samlAuthorityXElement.Element("ServerCertificate");

            List<CertificateObj> list = new List<CertificateObj>();
            foreach (var element in samlAuthority)
            {
                CertificateObj certObj = new CertificateObj();
                ParseConfigSection(certObj, element);
                // ParseConfigSection leaves certificateType unset, so the tag is applied here
                // after parsing.
                certObj.certificateType = "ClientCertificate";
                list.Add(certObj);
            }

            // The server entry is added after the loop, so it is always the last item in the list.
            CertificateObj serverCertInfo = new CertificateObj();
            ParseConfigSection(serverCertInfo, ServerCertConfigElement);
            serverCertInfo.certificateType = "ServerCertificate";
            list.Add(serverCertInfo);

            return list;
        }

        /// <summary>
        /// Fills a CertificateObj from the attributes of a certificate element.
        /// </summary>
        /// <param name="certObj"></param>
        /// <param name="element"></param>
        private static void ParseConfigSection(CertificateObj certObj, XElement element)
        {
            // Enum.Parse here is case-sensitive, so the attribute must match the enum name exactly
            // (for example "LocalMachine") or be a numeric string.
            certObj.storeLocation = (StoreLocation)Enum.Parse(typeof(StoreLocation), element.Attribute("StoreLocation").Value);
            certObj.storeName = (StoreName)Enum.Parse(typeof(StoreName), element.Attribute("StoreName").Value);
            certObj.findType = (X509FindType)Enum.Parse(typeof(X509FindType), element.Attribute("X509FindType").Value);
            certObj.value = element.Attribute("Value").Value;
            // ClientType is optional and becomes null when the attribute is missing.
            certObj.clientType = element.Attribute("ClientType") != null ? element.Attribute("ClientType").Value : null;
        }
    }
}
