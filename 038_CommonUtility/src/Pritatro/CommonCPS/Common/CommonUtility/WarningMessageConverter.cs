using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// warning message converter
    /// </summary>
    public static class WarningMessageConverter
    {
        /// <summary>
        /// This method will return string as the converted value from source warning message
        /// </summary>
        /// <param name="sourceWarningMessage">Converts the source warningin to target</param>
        /// <param name="parameters">objects to Replace to the token in warning message</param>
        /// <returns>After convert, the warning message.</returns>
        public static string SourceToTarget(string sourceWarningMessage, string[] parameters)
        {
            // The definition of WarnningMessage is following:
            // Type           |    Value
            // Description    |    Info
            // Content:{string}
            // Parameters:{string}
            // CPS will check type, to find what resource be show
            // 0| Resource
            // 1 | format string, Resource:Resource:Resource
            // The {string} parameters only have one to many parameters. One  is  <Resource>, us will use  ':' to check this character
            // The string of {string} parameter only resource Id name.
            if (string.IsNullOrEmpty(sourceWarningMessage))
            {
                return string.Empty;
            }

            string parsedWarningMessage = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // No DTD or external entity is fetched while parsing.
                xmlDoc.XmlResolver = null;

                // parsing
                xmlDoc.LoadXml(sourceWarningMessage);
                // Children are read by position, not by name. The first is the type and its next
                // sibling is the resource id, matching what OriginalToSource writes.
                XmlNode warningMessageNode = xmlDoc.DocumentElement.FirstChild;
                if (warningMessageNode == null)
                {
                    return parsedWarningMessage;
                }

                string warningMessageType = warningMessageNode.InnerText;

                // Any type other than "0" or "1" yields an empty string.
                switch (warningMessageType)
                {
                    case "0":
                        warningMessageNode = warningMessageNode.NextSibling;
                        if (warningMessageNode != null)
                        {
                            parsedWarningMessage = ResourcesWrapper.GetResourceValue(warningMessageNode.InnerText);
                        }

                        break;
                    case "1":
                        warningMessageNode = warningMessageNode.NextSibling;
                        if (warningMessageNode != null)
                        {
                            parsedWarningMessage = ResourcesWrapper.GetResourceValue(warningMessageNode.InnerText);

                            // check the parameters
                            if (parameters != null && parameters.Any())
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (string parameter in parameters)
                                {
                                    // Each parameter has the form "label:resourceId". For example,
                                    // "Zone:ZoneName" adds "Zone:" plus the localized ZoneName
                                    // text. Entries without ':' are skipped, and text after a
                                    // second ':' is ignored.
                                    string[] paraValues = parameter.Split(':');
                                    if (paraValues.Count() > 1)
                                    {
                                        sb.Append(paraValues[0] + ":");
                                        sb.AppendLine(ResourcesWrapper.GetResourceValue(paraValues[1]));
                                    }
                                }

                                // All entries go into a single {0}. Line breaks are then removed,
                                // both those AppendLine put between entries and any inside the
                                // resource text.
                                parsedWarningMessage = string.Format(CultureInfo.InvariantCulture, parsedWarningMessage, sb.ToString());
                                parsedWarningMessage = parsedWarningMessage.Replace("\r", string.Empty);
                                parsedWarningMessage = parsedWarningMessage.Replace("\n", string.Empty);
                            }
                        }

                        break;
                }

                return parsedWarningMessage;
            }
            catch
            {
                // Input that is not XML, or a failed format, ends up here. The whole input is then
                // treated as a plain resource id and formatted with the parameters.
                return ResourcesWrapper.GetResourceValue(sourceWarningMessage, parameters);
            }
        }

        /// <summary>
        /// This method will return the warning message string with the specified resource value
        /// </summary>
        /// <param name="originalResourceID">The original resource ID</param>
        /// <param name="type">The type of parameter, it has two values 0,1, if it is no parameter, the type is 1</param>
        /// <returns>The warning message string with the specified resource value</returns>
        public static string OriginalToSource(string originalResourceID, int type = 0)
        {
            if (string.IsNullOrEmpty(originalResourceID))
            {
                return string.Empty;
            }

            XmlDocument sourceMsgXMLDoc = new XmlDocument();
            // Produces <Root><Type>n</Type><Resource>id</Resource></Root>. InnerText escapes
            // reserved characters in the id.
            XmlElement rootNode = sourceMsgXMLDoc.CreateElement(@"Root");
            XmlNode sourceDocRootNode = sourceMsgXMLDoc.AppendChild(rootNode);

            XmlElement typeNode = sourceMsgXMLDoc.CreateElement("Type");
            typeNode.InnerText = type.ToString(CultureInfo.InvariantCulture);
            sourceDocRootNode.AppendChild(typeNode);
            XmlElement resourceNode = sourceMsgXMLDoc.CreateElement("Resource");
            resourceNode.InnerText = originalResourceID;
            sourceDocRootNode.AppendChild(resourceNode);

            return sourceMsgXMLDoc.OuterXml.ToString();
        }
    }
}
