/*
 * Builds the le_parameters_emerald section for a record: an le element whose attributes and child
 * elements come from the record's fields, followed by a channel element. It also adds an
 * atia_config reference and, when the document has one, an emr_site_list name. Handle builds this
 * only when the handler's tag is not CmbSysSetConfig; for that tag it returns the context
 * untouched. HandlebyTemplate offers a template route instead, filling through the inherited Fill
 * with the messaging delay map. Two literals here must match other handlers: "atia list 1" from
 * AtiaHandler and "Site List1", EmeraldSiteHandler's DEFAULT_NAME.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BL.Compile.Interface;
using CommonUtility;
using TALVINOR.RadioFeatures.Consts;
using BL.Utility;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("LE_PARAMETERS_EMERALD")]
    internal sealed class LeParametersHandler : XmlHandlerTemplate
    {
        private const String ATIA_CONFIG = "atia_config";
        private const String ATIA_CONFIG_LIST = "atia_cfg_list";

        private const string LE_PARAMETERS_EMERALD = "le_parameters_emerald";
        private const string PRIVACY_PARAMS = "privacy_params";
        private const string LE = "le";
        private const string CHANNEL = "channel";
        private const string INTERMEDIARYIP = "intermediary_ip_addr";
        private const string INTERMEDIARYUDPPORT = "intermediary_udp_port";
        private const string ENABLED = "enabled";
        private const string PRIVACYMODE = "privacy_mode";
        private const string EMR_SITE_LIST = "emr_site_list";
        private readonly Dictionary<string, string> maps;
        private const string VOICE_GW_PARAMETERS = "voice_gw_parameters";
        private const string MESSAGING_DELAY = "messaging_delay";
        private const string CSBK_LOCATION_DATA_SUID_RANGE_CONFIG = "csbk_location_data_suid_range_config";
        private const string SU_RANGE_LIST = "su_range_list";
        private const string MAX_VOICE_INTERRUPT_ATTEMPTS = "max_voice_interrupt_attempts";
        private const string MAX_PREEMPTION_INTERRUPT_ATTEMPTS = "max_preemption_interrupt_attempts";
        private const string PHONE_CALL_TYPE = "phone_call_type";
        private const string EMR_FNETYPE= "emr_system_type";
        /// <summary>
        /// Defaults to MNIS; the FileTag constructor overwrites it after this() has built the map.
        /// </summary>
        private readonly FileTag Tag = FileTag.MNIS;

        public LeParametersHandler()
        {
            // Used only by HandlebyTemplate; the hard-coded path writes the raw CP value for the
            // messaging delay and applies no mapping.
            maps = new Dictionary<string, string>
            {
                { DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_60.Key, "60"},
                { DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_90.Key, "90"},
                { DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_150.Key, "150"},
            };
        }

        public LeParametersHandler(FileTag tag) :this()
        {
            Tag = tag;
        }

        public override object Handle(ICPRecord record, object ctx)
        {
            // Any tag other than CmbSysSetConfig, including the default MNIS, takes the hard-coded
            // path.
            if (FileTag.CmbSysSetConfig != Tag)
            {
                ctx = HandlebyHardCode(record, ctx);
            }
            return ctx;
        }
        public object HandlebyTemplate(ICPRecord record, object ctx)
        {
            ctx = Fill(record, ctx, maps);
            return ctx;
        }

        private object HandlebyHardCode(ICPRecord record, object ctx)
        {

            var ele = ctx as XmlNode;
            var leParameters = CreateElement(ele, LE_PARAMETERS_EMERALD);
            var le = CreateElement(leParameters, LE);
            // channel is built unattached and appended to le only at the end, so it follows every
            // element that the loop and atia_config add to le.
            XmlElement channel = ele.OwnerDocument.CreateElement(CHANNEL);
            CreateAttribute(channel, ENABLED, "true");
            XmlElement uniconfig = null;
            foreach (var field in record)
            {

                var fieldName = field.FieldName;
                switch (fieldName)
                {
                    case RepeatableFieldNames.MNISSYS_INTERMEDIARY_IP_ADDR:
                    case RepeatableFieldNames.MNISSYS_INTERMEDIARY_UDP_PORT:
                    case RepeatableFieldNames.MNISSYS_GATEWAY_LE_PORT:
                    case RepeatableFieldNames.MNISSYS_GW_LE_PORT_SYS_ASSIGNED_FLAG:
                        // These four fields become attributes on le itself. For example, the
                        // intermediary IP field writes intermediary_ip_addr, while the two gateway
                        // LE port fields use their element name as the attribute name.
                        CreateAttribute(le, GetXmlAttributeName(field), GetCPValue(field).ToString());
                        break;
                    case RepeatableFieldNames.MNISSYS_PRIVACY_TYPE:
                        CreateAttribute(channel, GetXmlAttributeName(field), GetCPValue(field).ToString());
                        break;
                    case RepeatableFieldNames.MNISSYS_ENHANCED_PRIVACY_KEY:
                        var pkey = GetCPValue(field).ToString();
                        // An empty or null key string leaves the privacy_params attribute off the
                        // channel entirely.
                        if (string.IsNullOrEmpty(pkey))
                        break;
                        CreateAttribute(channel, PRIVACY_PARAMS, pkey);
                        break;
                    case RepeatableFieldNames.LOCATION_SUID_RANGE_LIST:
                        // The field's own value is not written. Its presence adds a SUID range
                        // config under le, plus a matching range list named "Location SUID Range
                        // List1" directly under ele, outside le_parameters_emerald.
                        var suidRange = CreateElement(le, CSBK_LOCATION_DATA_SUID_RANGE_CONFIG);
                        CreateAttribute(suidRange, SU_RANGE_LIST, "Location SUID Range List1");
                        var suidList = CreateElement(ele, "csbkdata_location_suid_range_list");
                        CreateAttribute(suidList, "name", "Location SUID Range List1");
                        CreateAttribute(suidList, "wildcard_flag", "false");
                        CreateAttribute(suidList, "support_mode", "1");
                        break;
                    default:
                        // Every other field becomes its own child of le. Example: the
                        // inter-repeater messaging delay field yields a voice_gw_parameters
                        // element whose messaging_delay attribute holds the field's CP value.
                        uniconfig = CreateElement(le, GetXmlElementName(field));
                        CreateAttribute(uniconfig, GetXmlAttributeName(field), GetCPValue(field).ToString());
                        break;
                }
            }
            uniconfig = CreateElement(le, ATIA_CONFIG);
            CreateAttribute(uniconfig, ATIA_CONFIG_LIST, "atia list 1");
            // The site list name comes from the document's EMR_SITE_LIST record set, not from this
            // record. If that set is missing, channel gets no emr_site_list attribute; if it has
            // no records, "Site List1" is used.
            var utmdRecSet = record.Document["EMR_SITE_LIST"];
            if (utmdRecSet != null)
            {
                var emerSiteLists = utmdRecSet.GetCpRecords();
                var siteListName = (emerSiteLists != null) && emerSiteLists.Any() ? emerSiteLists.First()[RepeatableFieldNames.MNISSITELST_NAME].CPValue.ToString() : "Site List1";
                CreateAttribute(channel, EMR_SITE_LIST, siteListName);
            }

            le.AppendChild(channel);
            return ctx;
        }

        /// <summary>
        /// The intermediary fields, privacy type (privacy_mode) and messaging delay get fixed
        /// attribute names; the two gateway LE port fields reuse their element name.
        /// </summary>
        protected override string GetXmlAttributeName(ICPField field)
        {
            switch (field.FieldName)
            {
                case RepeatableFieldNames.MNISSYS_INTERMEDIARY_IP_ADDR:
                    return INTERMEDIARYIP;
                case RepeatableFieldNames.MNISSYS_INTERMEDIARY_UDP_PORT:
                    return INTERMEDIARYUDPPORT;
                case RepeatableFieldNames.MNISSYS_GATEWAY_LE_PORT:
                case RepeatableFieldNames.MNISSYS_GW_LE_PORT_SYS_ASSIGNED_FLAG:
                    return GetXmlElementName(field);
                case RepeatableFieldNames.MNISSYS_PRIVACY_TYPE:
                    return PRIVACYMODE;
                case RepeatableFieldNames.DMR3SYS_INTER_REPEATERMESSAGINGDELAY:
                    return MESSAGING_DELAY;
                default:
                    return base.GetXmlAttributeName(field);
            }
        }
        /// <summary>
        /// Both FNE type fields, from either source, map to the same emr_system_type element;
        /// unlisted fields fall back to the base name.
        /// </summary>
        protected override string GetXmlElementName(ICPField field)
        {
            switch (field.FieldName)
            {
                case RepeatableFieldNames.ERS_MAXPREEMPTIONINTERRUPTATTEMPTS:
                    return MAX_PREEMPTION_INTERRUPT_ATTEMPTS;
                case RepeatableFieldNames.DMR3SYS_INFRASTRUCTUREMAXIMUMVOICEINTERRUPTATTEMPTS:
                    return MAX_VOICE_INTERRUPT_ATTEMPTS;
                case RepeatableFieldNames.DMR3SYS_INTER_REPEATERMESSAGINGDELAY:
                    return VOICE_GW_PARAMETERS;
                case RepeatableFieldNames.MNISSYS_PHONECALLSYSTEMTYPE:
                    return PHONE_CALL_TYPE;
                case RepeatableFieldNames.DMR3SYS_FNETYPE:
                case RepeatableFieldNames.MNISSYS_FNETYPE:
                    return EMR_FNETYPE;
                default:
                    return base.GetXmlElementName(field);
            }

        }
    }
}
