/*
 * Writes each field of the record as its own element under the context node, with one attribute
 * carrying the CP value. Element and attribute names come from the overrides below, which rename a
 * few fields and fall back to the base naming. A mobility_mode element with value "1" is always
 * added. When the record has a basic privacy key field, a privacy_params block named Basic is
 * added as well, with type basic and that key's value.
 */
using System;
using System.Linq;
using System.Xml;
using BL.Compile.Interface;
using CommonUtility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("GENERAL")]
    class GeneralHandler : RecordHandlerBase
    {
        private const String BASICKEYID = "basic_privacy_key_id";
        private const String MOBILITYMODE = "mobility_mode";
        private const String PRIVACY_PARAMS = "privacy_params";
        private const String PRIVACYTYPE = "privacy_type";
        private const String BASIC = "basic";
        private const String ALIAS = "Basic";
        private const String NAME = "name";
        private const String MNIS_TCP_SERVER_PORT = "mnis_tcp_Server_port";
        private const String IP = "ip";
        private const String jobticket_udp_port_id = "jobticket_udp_port_id";
        private const String user_configured = "user_configured";
        public override object Handle(ICPRecord record, object ctx)
        {
            var ele = ctx as XmlNode;
            foreach (var item in record)
            {
                var fieldElement = CreateElement(ele, GetXmlElementName(item));
                CreateAttribute(fieldElement, GetXmlAttributeName(item), GetCPValue(item) .ToString());
            }
            var mobilityMode = CreateElement(ele, MOBILITYMODE);
            CreateAttribute(mobilityMode, VALUE, "1");
            // The loop has already written the key field as a top-level basic_privacy_key_id
            // element, so its value appears twice: there and inside privacy_params.
            if (record.Any(f => f.FieldName.Equals(RepeatableFieldNames.MNISSEC_BASIC_PRIVACY_KEY)))
            {
                var privacyParams = CreateElement(ele, PRIVACY_PARAMS);
                CreateAttribute(privacyParams, NAME, ALIAS);
                var paramElement = CreateElement(privacyParams, PRIVACYTYPE);
                CreateAttribute(paramElement, VALUE, BASIC);
                paramElement = CreateElement(privacyParams, BASICKEYID);
                CreateAttribute(paramElement, VALUE, GetCPValue(record[RepeatableFieldNames.MNISSEC_BASIC_PRIVACY_KEY]).ToString());
            }
            return ctx;
        }
        /// <summary>
        /// Only the tunnel configuration field gets a special attribute name, ip; every other field
        /// uses the base name.
        /// </summary>
        protected override string GetXmlAttributeName(ICPField field)
        {
            if(field.FieldName == RepeatableFieldNames.MNISSYS_TUNNEL_CONFIGURATION)
            {
                return IP;
            }
            else
            {
                return base.GetXmlAttributeName(field);
            }
        }
        /// <summary>
        /// Renames the elements of four fields. For example, the MNIS TCP server port field becomes
        /// mnis_tcp_Server_port, keeping that mixed case exactly as written.
        /// </summary>
        protected override string GetXmlElementName(ICPField field)
        {
            switch (field.FieldName)
            {
                case RepeatableFieldNames.MNISSEC_BASIC_PRIVACY_KEY:
                    return BASICKEYID;
                case RepeatableFieldNames.MNISNW_MNIS_TCP_SERVER_PORT:
                    return MNIS_TCP_SERVER_PORT;
                case RepeatableFieldNames.MNISNW_JOBTICKETMESSAGEEXTERNALUDPPORT:
                    return jobticket_udp_port_id;
                case RepeatableFieldNames.DMR3SYS_MNISENABLE:
                    return user_configured;
                default:
                    return base.GetXmlElementName(field);
            }
        }

    }
}
