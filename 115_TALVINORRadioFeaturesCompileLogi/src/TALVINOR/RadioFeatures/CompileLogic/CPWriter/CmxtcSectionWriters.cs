using System.Xml;
using BL.Compile.Interface.DataContract;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    // The section writers of the trunking controller's codeplug (CmxtcCPWriter). No file shows
    // the files' root elements or templates: the roots and the placeholder templates below are
    // this build's own layout, built from the element and field names the handlers use.

    /// <summary>
    /// Generates the IP configuration file (one element per ip_configuration field).
    /// </summary>
    internal class IPCPWriter : XmlCPWriter
    {
        public override FileTag Tag => FileTag.IP;

        public IPCPWriter(CPWriterContext context) : base(context) { }

        public override bool IsBlockSupport(string blockName)
        {
            return blockName == "ip_configuration";
        }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml("<ip_configuration></ip_configuration>");
            Document.InsertBefore(Document.CreateXmlDeclaration("1.0", "UTF-8", null), Document.DocumentElement);
        }
    }

    /// <summary>
    /// Generates the bridge configuration file: BridgeSettingsHandler fills the "{FIELD}"
    /// placeholders of the BridgeSettings fields (117's BridgeSettingsSet).
    /// </summary>
    internal class CMBCPWriter : XmlCPWriter
    {
        private static readonly string[] fields = new string[] { "CMB_ENABLED", "CMB_ID", "LOG_LIMIT_MB", "BRIDGE_TALKPATHS",
            "LICENSING_SERVER_ONLINE_MODE", "LICENSING_PROXY_REQUIRED", "LICENSING_PROXY_SERVER_URL", "LICENSING_PROXY_SERVER_PORT",
            "LICENSING_PROXY_AUTHORIZATION_REQUIRED", "LICENSING_PROXY_AUTHORIZATION_TYPE", "LICENSING_PROXY_SERVER_USERNAME",
            "LICENSING_PROXY_SERVER_PASSWORD", "VRC_IP_ADDRESS", "VRC_TCP_Port", "VRC_AUDIO_SEND_PORT", "VRC_AUDIO_RECEIVE_PORT",
            "XRT_IP_ADDRESS", "XRT_TCP_PORT", "XRT_USERNAME", "XRT_PASSWORD", "XRT_AUDIO_SEND_PORT", "XRT_AUDIO_RECEIVE_PORT" };

        public override FileTag Tag => FileTag.CMB;

        public CMBCPWriter(CPWriterContext context) : base(context) { }

        public override bool IsBlockSupport(string blockName)
        {
            return blockName == "BridgeSettings";
        }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml("<cmb_config></cmb_config>");
            Document.InsertBefore(Document.CreateXmlDeclaration("1.0", "UTF-8", null), Document.DocumentElement);
            foreach (var field in fields)
            {
                Document.DocumentElement.AppendChild(Document.CreateElement(field.ToLowerInvariant())).InnerText = "{" + field + "}";
            }
        }
    }

    /// <summary>
    /// Generates the talk group ID mapping file. Its template (CMBMappingWritter's
    /// "TalkGroupIDMapping.xml.rm") is an encrypted resource no file holds, so the header builds
    /// the template here: TalkGroupIdMappingHandler copies Map once per record, sets Enabled from
    /// TG_MapEnabled and puts each value into the element whose text is the field name; the
    /// tailer removes this first Map.
    /// </summary>
    internal class TGIDMappingWriter : CMBMappingWritter
    {
        public override FileTag Tag => FileTag.TGID;

        public TGIDMappingWriter(CPWriterContext context) : base(context) { }

        protected override string XMLGroupMappingFileName => "TalkGroupIDMapping";

        protected override string GroupMapsFolder => "TalkGroupIDMappingTop";

        public override bool IsBlockSupport(string blockName)
        {
            return blockName == "TalkGroupIDMapping";
        }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml("<TalkGroupIDMappingTop><Map Enabled=\"FALSE\"><CapMaxId>TG_CapMaxId</CapMaxId><BridgedId>TG_BridgedId</BridgedId><Direction>TG_Direction</Direction></Map></TalkGroupIDMappingTop>");
            needPack = true;
        }
    }

    /// <summary>
    /// Generates the subscriber ID mapping file; its template is built here as for
    /// TGIDMappingWriter (fields of SubscriberIdMappingHandler: MapEnabled, CapMaxId, BridgedId).
    /// </summary>
    internal class SUIDMappingWriter : CMBMappingWritter
    {
        public override FileTag Tag => FileTag.SUID;

        public SUIDMappingWriter(CPWriterContext context) : base(context) { }

        protected override string XMLGroupMappingFileName => "SubscriberIDMapping";

        protected override string GroupMapsFolder => "SubscriberIDMappingTop";

        public override bool IsBlockSupport(string blockName)
        {
            return blockName == "SubscriberIDMapping";
        }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml("<SubscriberIDMappingTop><Map Enabled=\"FALSE\"><CapMaxId>CapMaxId</CapMaxId><BridgedId>BridgedId</BridgedId></Map></SubscriberIDMappingTop>");
            needPack = true;
        }
    }

    /// <summary>
    /// Generates the system configuration file from TC_Config: TCConfigHandler fills the "{FIELD}"
    /// placeholders and the name attribute, then the site, LE and backup controller parts.
    /// </summary>
    internal class CmbSysSetConfigCPWriter : XmlCPWriter
    {
        private const string Template =
            "<system_config name=\"\">" +
            "<system_type>{DMR3SYS_FNETYPE}</system_type>" +
            "<network_model>{DMR3SYS_NETWORKMODEL}</network_model>" +
            "<text_message_type>{DMR3SYS_TEXTMESSAGETYPE}</text_message_type>" +
            "<individual_voice_call_type>{DMR3SYS_INDIVADULEVOICECALLTYPE}</individual_voice_call_type>" +
            "<phone_call_type>{DMR3SYS_PHONECALLSYSTEMTYPE}</phone_call_type>" +
            "<intermediary_ip_addr>{MNISSYS_INTERMEDIARY_IP_ADDR}</intermediary_ip_addr>" +
            "<intermediary_udp_port>{MNISSYS_INTERMEDIARY_UDP_PORT}</intermediary_udp_port>" +
            "<sites name=\"{SET_SLIST_SITE_ALIAS}\" id=\"{SLIST_SITEID}\" type=\"{SLIST_TYPE}\"/>" +
            "<backup_trunking_controllers><trunking_controller_ip_port_cfg ip=\"{RTCAB_IPADDRESS}\" port=\"{RTCAB_PORTNUMBER}\"/></backup_trunking_controllers>" +
            "</system_config>";

        public override FileTag Tag => FileTag.CmbSysSetConfig;

        public CmbSysSetConfigCPWriter(CPWriterContext context) : base(context) { }

        public override bool IsBlockSupport(string blockName)
        {
            return blockName == "TC_Config";
        }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml(Template);
            Document.InsertBefore(Document.CreateXmlDeclaration("1.0", "UTF-8", null), Document.DocumentElement);
        }
    }
}
