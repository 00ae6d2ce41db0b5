/*
 * Base for handlers that write one configuration record into an XML context node. Subclasses
 * implement Handle. The protected helpers format field values, supply default element and
 * attribute names, and create child elements and attributes through the node's owning document.
 */
using BL.Compile.Interface;
using System;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    public abstract class RecordHandlerBase : IRecordHandler
    {
        protected const string VALUE = "value";

        public abstract object Handle(ICPRecord record, object ctx);

        protected object GetCPValue(ICPField field)
        {
            // Boolean fields become lowercase text, so a value that prints as True gives "true".
            // Every other value is returned unchanged.
            return field is ICPBoolField ? field.CPValue.ToString().ToLower() : field.CPValue;
        }

        protected virtual string GetXmlAttributeName(ICPField field)
        {
            return VALUE;
        }

        protected virtual string GetXmlElementName(ICPField field)
        {
            // Drops everything up to the first underscore and lowercases the rest, so "GROUP_NAME"
            // gives "name". With no underscore, IndexOf returns -1, the start becomes 0, and the
            // whole name is lowercased.
            return field.FieldName.Substring(field.FieldName.IndexOf('_') + 1).ToLowerInvariant();
        }

        protected XmlElement CreateElement(XmlNode parent, string name)
        {
            var elem = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(elem);
            return elem;
        }

        protected XmlAttribute CreateAttribute(XmlNode elem, string name, string value)
        {
            var attr = elem.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            elem.Attributes.Append(attr);
            return attr;
        }
    }
}
