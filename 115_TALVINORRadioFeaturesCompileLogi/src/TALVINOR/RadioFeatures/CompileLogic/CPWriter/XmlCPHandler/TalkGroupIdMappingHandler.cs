/*
 * Edits the Map template inside the context node using one talk group ID mapping record. The inner
 * XML is wrapped in a temporary root and parsed, and a detached copy of the first Map is edited.
 * The TG_MapEnabled boolean sets the copy's Enabled attribute to TRUE or FALSE. Each other field
 * fills or removes the element whose text is its name. The copy is then appended after the
 * existing content, and the root's children replace the node's inner XML.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("TalkGroupIDMapping")]
    internal class TalkGroupIdMappingHandler : RecordHandlerBase
    {
        private const string TRUE = "TRUE";
        private const string FALSE = "FALSE";
        private const string ATTR_ENABLED_FIEDLD_ID = "TG_MapEnabled";
        private const string ATTRENABLED = "Enabled";

        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlNode = ctx as System.Xml.XmlNode;
            // The wrapping root lets inner XML with several top-level nodes parse as one document.
            var talkGroupXml = XDocument.Parse("<root>" + xmlNode.InnerXml + "</root>");
            var xDocument = talkGroupXml.Element("root");
            // Serializing and reparsing yields a copy, so the original Map remains in place as the
            // unedited template.
            var mapElement = XElement.Parse(talkGroupXml.XPathSelectElement("//root/Map").ToString());
            foreach (var field in record.CPFields)
            {
                string value = string.Empty;
                if (field is ICPBoolField && field.FieldName.Equals(ATTR_ENABLED_FIEDLD_ID, StringComparison.Ordinal))
                {
                    // GetCPValue gives "true" or "false" for booleans, and Convert.ToBoolean reads
                    // it back. The Enabled attribute must already exist on Map.
                    value = Convert.ToBoolean(GetCPValue(field), CultureInfo.InvariantCulture) ? TRUE : FALSE;
                    mapElement.Attribute(ATTRENABLED).SetValue(value);
                }
                else
                {
                    value = GetCPValue(field).ToString();
                    // Matches the first descendant whose full text equals the field name, i.e. the
                    // placeholder for that field.
                    var elementOfConfig = mapElement.XPathSelectElement(string.Format(".//*[.='{0}']", field.FieldName));
                    if (elementOfConfig != null)
                    {
                        // Blank values drop the placeholder element instead of leaving it empty.
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            elementOfConfig.Remove();
                        }
                        else
                        {
                            elementOfConfig.Value = value;
                        }
                    }
                }
            }

            xDocument.Add(mapElement);
            // MoveToContent moves the reader onto the root, so ReadInnerXml returns just its
            // children for the node.
            using (var reader = xDocument.CreateReader())
            {
                reader.MoveToContent();
                xmlNode.InnerXml = reader.ReadInnerXml();
            }

            return ctx;
        }
    }
}
