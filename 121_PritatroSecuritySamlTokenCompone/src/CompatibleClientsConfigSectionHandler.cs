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
    /// Handler class to retrieve data from CompatibleClientsSection
    /// </summary>
    public class CompatibleClientsConfigSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Creates the list of compatible clients from the configuration section.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="configContext"></param>
        /// <param name="section"></param>
        /// <returns>list of CompatibleClientInfo objects</returns>
        public object Create(Object parent, Object configContext, XmlNode section)
        {
            // Throws on an empty section. Only direct CompatibleClient children are read, with
            // names matched case-sensitively.
            if (string.IsNullOrEmpty(section.InnerXml))
            {
                throw new LegacyCommonException("CompatibleClients configuration section is missing");
            }

            // The query is lazy, so Any() and the foreach each enumerate it again.
            IEnumerable<XElement> samlAuthority =
                XElement.Parse(section.OuterXml).Elements("CompatibleClient");

            if (!samlAuthority.Any())
            {
                throw new LegacyCommonException("CompatibleClients configuration section is missing");
            }

            List<CompatibleClientInfo> list = new List<CompatibleClientInfo>();

            foreach (var element in samlAuthority)
            {
                CompatibleClientInfo compatibleClientObj = new CompatibleClientInfo();
                ParseConfigSection(compatibleClientObj, element);
                list.Add(compatibleClientObj);                
            }
            return list;
        }

        /// <summary>
        /// Fills a CompatibleClientInfo from the attributes of a CompatibleClient element.
        /// </summary>
        /// <param name="compatibleClientObj"></param>
        /// <param name="element"></param>
        private static void ParseConfigSection(CompatibleClientInfo compatibleClientObj, XElement element)
        {
            // All four attributes are required. A missing one makes Attribute return null and
            // .Value throws NullReferenceException.
            compatibleClientObj.type = element.Attribute("type").Value;
            compatibleClientObj.minrmversion = element.Attribute("minrmversion").Value;
            compatibleClientObj.maxrmversion = element.Attribute("maxrmversion").Value;
            compatibleClientObj.excludedrmversions = element.Attribute("excludedrmversions").Value;
        }
    }
}
