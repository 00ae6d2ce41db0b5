/*
 * Adds one port_forwarding_rule per record to a single port_forwarding element, reusing one found
 * anywhere in the document or creating it under the context node. The UDP port field fills both
 * begin and end, so the rule covers one port: a value of 5000 gives begin="5000" and end="5000".
 * Other fields become attributes named by GetXmlElementName.
 */
using BL.Compile.Interface;
using System.Globalization;
using System.Xml;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("PORT_FORWARDING_RULE")]
    class PortForwardingHandler : RecordHandlerBase
    {
        internal const string PORTFORWARDING = "port_forwarding";
        internal const string PORT_FORWARDING_RULE = "port_forwarding_rule";
        internal const string BEGIN = "begin";
        internal const string END = "end";

        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;
            var portForwarding = node.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "//{0}", PortForwardingHandler.PORTFORWARDING)) ?? CreateElement(node, PortForwardingHandler.PORTFORWARDING);
            var rule = CreateElement(portForwarding, PORT_FORWARDING_RULE);
            foreach (var field in record)
            {
                if (field.FieldName == RepeatableFieldNames.MNISFWDR_UDP_PORT)
                {
                    CreateAttribute(rule, BEGIN, GetCPValue(field).ToString());
                    CreateAttribute(rule, END, GetCPValue(field).ToString());
                    continue;
                }
                CreateAttribute(rule, GetXmlAttributeName(field), GetCPValue(field).ToString());
            }
            return ctx;
        }
        /// <summary>
        /// For this handler, attribute names equal element names.
        /// </summary>
        protected override string GetXmlAttributeName(ICPField field)
        {
            return GetXmlElementName(field);
        }
    }
}
