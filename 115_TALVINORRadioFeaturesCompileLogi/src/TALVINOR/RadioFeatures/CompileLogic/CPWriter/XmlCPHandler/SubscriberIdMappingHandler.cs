/*
 * Edits the Map template inside the context node using one subscriber ID mapping record. The
 * node's inner XML is wrapped in a temporary root and parsed with LINQ to XML. A detached copy of
 * the first Map element found is edited: the MapEnabled boolean sets its Enabled attribute to TRUE
 * or FALSE. Each other field replaces, or removes, the element whose text is exactly that field's
 * name. The edited copy is appended after the existing content, and everything is written back
 * into the context node. The same node is returned.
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
    [XmlCpHandler("SubscriberIDMapping")]
    internal class SubscriberIdMappingHandler : RecordHandlerBase
    {
        private const string TRUE = "TRUE";
        private const string FALSE = "FALSE";
        private const string ATTR_ENABLED_FIEDLD_ID = "MapEnabled";
        private const string ATTRENABLED = "Enabled";

        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlNode = ctx as XmlNode;
            // The inner XML can hold several top-level nodes, so it is wrapped in a single root
            // before parsing.
            var bindModelXml = XDocument.Parse("<root>" + xmlNode.InnerXml + "</root>");
            var xDocument = bindModelXml.Element("root");
            // Parsing the serialized Map gives a copy, so the Map already in the node stays
            // untouched while the copy is edited.
            var mapElement = XElement.Parse(bindModelXml.XPathSelectElement("//root/Map").ToString());
            foreach (var field in record.CPFields)
            {
                string value = string.Empty;
                if (field is ICPBoolField && field.FieldName.Equals(ATTR_ENABLED_FIEDLD_ID, StringComparison.Ordinal))
                {
                    // Converts the lowercase "true" or "false" text from GetCPValue. The Map
                    // element must already carry an Enabled attribute.
                    value = Convert.ToBoolean(GetCPValue(field), CultureInfo.InvariantCulture) ? TRUE : FALSE;
                    mapElement.Attribute(ATTRENABLED).SetValue(value);
                }
                else
                {
                    value = GetCPValue(field).ToString();
                    // Finds the first descendant element, in document order, whose whole text
                    // equals the field name, i.e. its placeholder. Fields without a placeholder
                    // change nothing.
                    var elementOfConfig = mapElement.XPathSelectElement(string.Format(".//*[.='{0}']", field.FieldName));
                    if (elementOfConfig != null)
                    {
                        // An empty or whitespace value removes the placeholder element rather than
                        // writing blank text.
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
            // The reader starts before the root. MoveToContent positions it on the root, so
            // ReadInnerXml returns only the root's children, and these become the node's new
            // content.
            using (var reader = xDocument.CreateReader())
            {
                reader.MoveToContent();
                xmlNode.InnerXml = reader.ReadInnerXml();
            }
            return ctx;
        }
    }
}
