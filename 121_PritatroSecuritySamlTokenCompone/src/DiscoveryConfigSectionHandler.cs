using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Configuration;

using Pritatro.Common.LegacyCustomException;


namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// Handler class to retrieve data from DiscoveryConfig
    /// </summary>
    public class DiscoveryConfigSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Creates the list of discovery endpoints from the configuration section.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="configContext"></param>
        /// <param name="section"></param>
        /// <returns>list of DiscoveryEndpointInfo objects</returns>
        public object Create(Object parent, Object configContext, XmlNode section)
        {
            // Throws on an empty section. Only direct DiscoveryEndpoint children are read, with
            // names matched case-sensitively.
            if (string.IsNullOrEmpty(section.InnerXml))
            {
                throw new LegacyCommonException("DiscoverySection configuration section is missing");
            }

            IEnumerable<XElement> samlAuthority =
                XElement.Parse(section.OuterXml).Elements("DiscoveryEndpoint");

            if (!samlAuthority.Any())
            {
                throw new LegacyCommonException("DiscoveryEndpoint configuration section is missing");
            }

            List<DiscoveryEndpointInfo> list = new List<DiscoveryEndpointInfo>();

            foreach (var element in samlAuthority)
            {
                DiscoveryEndpointInfo endpointObj = new DiscoveryEndpointInfo();
                ParseConfigSection(endpointObj, element);
                list.Add(endpointObj);                
            }
            return list;
        }

        /// <summary>
        /// Fills a DiscoveryEndpointInfo from the attributes of a DiscoveryEndpoint element.
        /// </summary>
        /// <param name="endpointObj"></param>
        /// <param name="element"></param>
        private static void ParseConfigSection(DiscoveryEndpointInfo endpointObj, XElement element)
        {
            // All three attributes are required. A missing one makes .Value throw
            // NullReferenceException.
            endpointObj.address = element.Attribute("address").Value;
            endpointObj.binding = element.Attribute("binding").Value;
            endpointObj.bindingConfiguration = element.Attribute("bindingConfiguration").Value;
        }
    }
}
