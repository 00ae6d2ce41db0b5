/*
 * Loads a help map XML file into a dictionary keyed by each entry's id attribute, with a trailing
 * ".html" removed. Entries are the children of the document's last top-level node. Keys compare
 * case-insensitively, and on a duplicate id the first entry is kept.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Help
{
    public class HelpMapParser : IHelpMapParser
    {
        public Dictionary<string, HelpMapData> ParseHelpMapFile(string filePath)
        {
            var helpMap = new Dictionary<string, HelpMapData>(StringComparer.OrdinalIgnoreCase);

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);

            foreach (XmlNode item in xmlDoc.LastChild.ChildNodes)
            {
                var id = item.Attributes["id"].Value;
                // Drops the five-character suffix, so "intro.html" becomes "intro".
                if (id.EndsWith(".html"))
                {
                    id = id.Substring(0, id.Length - 5);
                }

                var url = item.Attributes["url"].Value;
                var helpMapItem = new HelpMapData { Id = id, Url = url };
                if (!helpMap.ContainsKey(helpMapItem.Id))
                {
                    helpMap.Add(id, helpMapItem);
                }
            }

            return helpMap;
        }
    }
}
