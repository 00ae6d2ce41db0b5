/*
 * Converts CP records of several named blocks into XML, each handler registered by block name
 * through XmlCPHandler so the repository can pick it. Handlers receive a record and an XmlNode
 * context, write into that node and return the same context. LEParametersHandler builds LE
 * parameter elements by fixed rules, the two ID mapping handlers fill a copy of a Map template
 * already under the node, and PSKConfigurationHandler writes one element per field.
 * TCConfigHandler fills its node through the template fill with a lookup table, then calls the
 * ATIA, site list, LE and backup address handlers directly on dependent blocks of the same
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using BL.Core.Interface;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    /// <summary>
    /// Built by the repository through the parameterless constructor, so Tag stays MNIS and Handle
    /// takes the hard-coded path.
    /// </summary>
    [XmlCPHandler("LE_PARAMETERS_EMERALD")]
    internal sealed class LEParametersHandler : XmlHandlerTemplate
    {
        #region Const
        private const string ATIA_CONFIG = "atia_config";
        private const string ATIA_CONFIG_LIST = "atia_cfg_list";
        private const string LE_PARAMETERS_EMERALD = "le_parameters_emerald";
        private const string PRIVACY_PARAMS = "privacy_params";
        private const string LE = "le";
        private const string CHANNEL = "channel";
        private const string INTERMEDIARYIP = "intermediary_ip_addr";
        private const string INTERMEDIARYUDPPORT = "intermediary_udp_port";
        private const string ENABLED = "enabled";
        private const string PRIVACYMODE = "privacy_mode";
        private const string EMR_SITE_LIST = "emr_site_list";
        private const string VOICE_GW_PARAMETERS = "voice_gw_parameters";
        private const string MESSAGING_DELAY = "messaging_delay";
        private const string CSBK_LOCATION_DATA_SUID_RANGE_CONFIG = "csbk_location_data_suid_range_config";
        private const string SU_RANGE_LIST = "su_range_list";
        private const string MAX_VOICE_INTERRUPT_ATTEMPTS = "max_voice_interrupt_attempts";
        private const string MAX_PREEMPTION_INTERRUPT_ATTEMPTS = "max_preemption_interrupt_attempts";
        private const string PHONE_CALL_TYPE = "phone_call_type";
        private const string EMR_FNETYPE = "emr_system_type";
        #endregion

        #region member
        /// <summary>
        /// Selects the output path: CmbSysSetConfig turns Handle into a no-op, leaving
        /// HandlebyTemplate as the only route, which TCConfigHandler uses.
        /// </summary>
        private FileTag Tag = FileTag.MNIS;
        private Dictionary<string, String> maps = new Dictionary<string, string>();
        #endregion

        #region ctor
        public LEParametersHandler()
            : base()
        {
            // Lookup passed to Fill, turning each messaging delay choice key into the number
            // written out, e.g. the STR_90 key becomes "90".
            maps = new Dictionary<string, string>() 
            {            
              {DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_60.Key, "60"},
              {DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_90.Key, "90"},
              {DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_150.Key, "150"}
            };
        }
        #endregion

        #region ctor
        public LEParametersHandler(FileTag tag)
            : this()
        {
            this.Tag = tag;
        }
        #endregion

        #region public
        /// <summary>
        /// With Tag CmbSysSetConfig nothing is written and ctx comes back untouched.
        /// </summary>
        public override object Handle(ICPRecord record, object ctx)
        {
            if (this.Tag != FileTag.CmbSysSetConfig)
            {
                ctx = this.HandlebyHardCode(record, ctx);
            }
            return ctx;
        }

        public object HandlebyTemplate(ICPRecord record, object ctx)
        {
            ctx = this.Fill(record, ctx, maps);
            return ctx;
        }
        #endregion 

        #region handlebyhardcode
        /// <summary>
        /// Expects ctx to be an XmlNode inside a document; le_parameters_emerald and le come from
        /// the base CreateElement under parent, while channel is created detached from the owner
        /// document and appended to le only at the end, once all its attributes are set.
        /// </summary>
        private object HandlebyHardCode(ICPRecord record, object ctx)
        {
            XmlNode parent = ctx as XmlNode;
            // Create LE_PARAMETERS_EMERALD
            XmlElement le_parameters_emerald = this.CreateElement(parent, LE_PARAMETERS_EMERALD);

            // Create LE
            XmlElement le = this.CreateElement(le_parameters_emerald, LE);

            // Create channel element
            XmlElement channel = parent.OwnerDocument.CreateElement(CHANNEL);
            // The channel is marked enabled whatever the record holds.
            CreateAttribute(channel, ENABLED, "true");

            XmlElement emr_site_list = null;

            foreach (ICPField field in record)
            {
                string fieldName = field.FieldName;
                switch (fieldName)
                {
                    // These four fields become attributes on le itself rather than child elements;
                    // their names come from GetXmlAttributeName.
                    case "MNISSYS_INTERMEDIARY_IP_ADDR":
                    case "MNISSYS_INTERMEDIARY_UDP_PORT":
                    case "MNISSYS_GATEWAY_LE_PORT":
                    
                    case "MNISSYS_GW_LE_PORT_SYS_ASSIGNED_FLAG":
                        this.CreateAttribute(le, this.GetXmlAttributeName(field), this.GetCPValue(field).ToString());
                        break;
                    case "MNISSYS_PRIVACY_TYPE":
                        this.CreateAttribute(channel, this.GetXmlAttributeName(field), this.GetCPValue(field).ToString());
                        break;
                    // An empty key leaves privacy_params off the channel instead of writing an
                    // empty attribute.
                    case "MNISSYS_ENHANCED_PRIVACY_KEY":
                        string enhancedPrivacyKey = this.GetCPValue(field).ToString();
                        if (String.IsNullOrEmpty(enhancedPrivacyKey))
                        {
                            break;
                        }
                        this.CreateAttribute(channel, PRIVACY_PARAMS, enhancedPrivacyKey);
                        break;
                    // The field's value is not read here: a fixed list name is written both as the
                    // reference on the config element under le and as the name of the list element
                    // placed under parent, so the two strings must stay equal.
                    case "LOCATION_SUID_RANGE_LIST":
                        XmlElement csbk_location_data_suid_range_config = this.CreateElement(le, CSBK_LOCATION_DATA_SUID_RANGE_CONFIG);
                        CreateAttribute(csbk_location_data_suid_range_config, SU_RANGE_LIST, "Location SUID Range List1");

                        XmlElement csbkdata_location_suid_range_list = this.CreateElement(parent, "csbkdata_location_suid_range_list");
                        CreateAttribute(csbkdata_location_suid_range_list, "name", "Location SUID Range List1");
                        CreateAttribute(csbkdata_location_suid_range_list, "wildcard_flag", "false");
                        CreateAttribute(csbkdata_location_suid_range_list, "support_mode", "1");
                        break;

                    // Every other field becomes its own child of le carrying one attribute, e.g.
                    // DMR3SYS_INTER_REPEATERMESSAGINGDELAY gives voice_gw_parameters with a
                    // messaging_delay attribute.
                    default:
                        emr_site_list = this.CreateElement(le, this.GetXmlElementName(field));
                        CreateAttribute(emr_site_list, this.GetXmlAttributeName(field), this.GetCPValue(field).ToString());
                        break;
                }
            }

            // After the loop the variable holds a fixed atia_config element whose atia_cfg_list is
            // "atia list 1".
            emr_site_list = this.CreateElement(le, ATIA_CONFIG);
            CreateAttribute(emr_site_list, ATIA_CONFIG_LIST, "atia list 1");
            // The channel gets an emr_site_list attribute only when the document has an
            // EMR_SITE_LIST block: the first record's MNISSITELST_NAME, or "Site List1" when the
            // record list is null or empty.
            var siteListBlock = record.Document["EMR_SITE_LIST"];
            if (siteListBlock != null)
            {
                string str_site_list = (siteListBlock.CPRecords?.Any() ?? false)
                    ? siteListBlock.CPRecords[0]["MNISSITELST_NAME"].CPValue.ToString() : "Site List1";

                this.CreateAttribute(channel, EMR_SITE_LIST, str_site_list);
            }
            // append channel to le
            le.AppendChild(channel);
            return ctx;
        }

        /// <summary>
        /// Maps field names to attribute names for the hard-coded path; the two gateway LE port
        /// fields reuse their element name as attribute name.
        /// </summary>
        protected override string GetXmlAttributeName(ICPField field)
        {
            switch (field.FieldName)
            {
                case "MNISSYS_INTERMEDIARY_IP_ADDR":
                    return LEParametersHandler.INTERMEDIARYIP;
                case "MNISSYS_INTERMEDIARY_UDP_PORT":
                    return LEParametersHandler.INTERMEDIARYUDPPORT;
                case "MNISSYS_GATEWAY_LE_PORT":
                case "MNISSYS_GW_LE_PORT_SYS_ASSIGNED_FLAG":
                    return this.GetXmlElementName(field);
                case "MNISSYS_PRIVACY_TYPE":
                    return LEParametersHandler.PRIVACYMODE;
                case "DMR3SYS_INTER_REPEATERMESSAGINGDELAY":
                    return LEParametersHandler.MESSAGING_DELAY;
                default:
                    return base.GetXmlAttributeName(field);
            }
        }


        /// <summary>
        /// Element names for the default case of HandlebyHardCode; DMR3SYS_FNETYPE and
        /// MNISSYS_FNETYPE both map to emr_system_type.
        /// </summary>
        protected override string GetXmlElementName(ICPField field)
        {
            switch (field.FieldName)
            {                
                case "ERS_MAXPREEMPTIONINTERRUPTATTEMPTS":
                    return LEParametersHandler.MAX_PREEMPTION_INTERRUPT_ATTEMPTS;
                case "DMR3SYS_INFRASTRUCTUREMAXIMUMVOICEINTERRUPTATTEMPTS":
                    return LEParametersHandler.MAX_VOICE_INTERRUPT_ATTEMPTS;
                case "DMR3SYS_INTER_REPEATERMESSAGINGDELAY":
                    return LEParametersHandler.VOICE_GW_PARAMETERS;
                case "DMR3SYS_FNETYPE":
                case "MNISSYS_FNETYPE":
                    return LEParametersHandler.EMR_FNETYPE;
                case "MNISSYS_PHONECALLSYSTEMTYPE":
                    return LEParametersHandler.PHONE_CALL_TYPE;
                default:
                    return base.GetXmlElementName(field);
            }
        }
        #endregion
    }
    /// <summary>
    /// Appends one child element per field, named after the field and holding its value as text;
    /// fields whose value is null are skipped. Field names must be valid XML names, or
    /// XmlDocument.CreateElement throws.
    /// </summary>
    [XmlCPHandler("DMR3Security")]
    class PSKConfigurationHandler : RecordHandlerBase
    {
        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;

            foreach (var field in record)
            {
                var target = this.GetCPValue(field);
                if(null != target)
                {
                    var el = node.OwnerDocument.CreateElement(field.FieldName);
                    el.InnerText = target.ToString();
                    node.AppendChild(el);
                }                
            }
            return ctx;
        }
    }

    /// <summary>
    /// Expects the context node to already contain a Map template whose elements hold field names
    /// as placeholder text and which carries an Enabled attribute.
    /// </summary>
    [XmlCPHandler("SubscriberIDMapping")]
    class SubscriberIDMappingHandler : RecordHandlerBase
    {
        private const string TRUE = "TRUE";
        private const string FALSE = "FALSE";
        private const string ATTR_ENABLED_FIEDLD_ID = "MapEnabled";
        private const string ATTRENABLED = "Enabled";

        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;

            // The inner XML is wrapped in a root element so it parses even when it holds several
            // top-level elements.
            XDocument doc = XDocument.Parse("<root>" + node.InnerXml + "</root>");
            XElement root = doc.Element("root");
            // Takes the first Map under root and works on a detached copy, leaving the template
            // itself unchanged.
            XElement mapInfo = XElement.Parse(doc.XPathSelectElement(@"//root/Map").ToString());

            foreach (var field in record.CPFields)
            {
                string valueStr = string.Empty;
                // Only the boolean MapEnabled field goes to the Enabled attribute, written as
                // upper-case TRUE or FALSE.
                if (field is ICPBoolField && field.FieldName.Equals(ATTR_ENABLED_FIEDLD_ID))
                {
                    valueStr = Convert.ToBoolean(GetCPValue(field),
                        System.Globalization.CultureInfo.InvariantCulture) ? TRUE : FALSE;
                    mapInfo.Attribute(ATTRENABLED).SetValue(valueStr);
                }
                else
                {
                    valueStr = this.GetCPValue(field).ToString();
                    // Finds the first element whose text equals the field name, i.e. the
                    // placeholder for this field; a blank value removes that element, any other
                    // value replaces the placeholder, and fields with no placeholder are ignored.
                    XElement match = mapInfo.XPathSelectElement(@".//*[.='" + field.FieldName + "']");
                    if (match != null)
                    {
                        if (string.IsNullOrWhiteSpace(valueStr))
                        {
                            match.Remove();
                        }
                        else
                        {
                            match.Value = valueStr;
                        }
                    }
                }
            }
            // The filled copy is appended after the existing content, so the template stays first
            // and the next record again copies the unfilled template; each call adds one filled
            // Map.
            root.Add(mapInfo);

            // Reads back the children of root, not root itself, so the wrapper element never
            // reaches the node.
            using (var sr = root.CreateReader())
            {
                sr.MoveToContent();
                node.InnerXml = sr.ReadInnerXml();
            }

            return ctx;
        }
    }

    /// <summary>
    /// Same flow as SubscriberIDMappingHandler, with the boolean TG_MapEnabled field driving the
    /// Enabled attribute.
    /// </summary>
    [XmlCPHandler("TalkGroupIDMapping")]
    class TalkGroupIDMappingHandler : RecordHandlerBase
    {
        private const string TRUE = "TRUE";
        private const string FALSE = "FALSE";
        private const string ATTR_ENABLED_FIEDLD_ID = "TG_MapEnabled";
        private const string ATTRENABLED = "Enabled";

        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;

            XDocument doc = XDocument.Parse("<root>" + node.InnerXml + "</root>");
            XElement root = doc.Element("root");
            XElement mapInfo = XElement.Parse(doc.XPathSelectElement(@"//root/Map").ToString());

            foreach (var field in record.CPFields)
            {
                string valueStr = string.Empty;
                if (field is ICPBoolField && field.FieldName.Equals(ATTR_ENABLED_FIEDLD_ID))
                {
                    valueStr = Convert.ToBoolean(GetCPValue(field),
                        System.Globalization.CultureInfo.InvariantCulture) ? TRUE : FALSE;
                    mapInfo.Attribute(ATTRENABLED).SetValue(valueStr);
                }
                else
                {
                    valueStr = this.GetCPValue(field).ToString();
                    XElement match = mapInfo.XPathSelectElement(@".//*[.='" + field.FieldName + "']");
                    if (match != null)
                    {
                        if (string.IsNullOrWhiteSpace(valueStr))
                        {
                            match.Remove();
                        }
                        else
                        {
                            match.Value = valueStr;
                        }
                    }
                }
            }
            root.Add(mapInfo);

            using (var sr = root.CreateReader())
            {
                sr.MoveToContent();
                node.InnerXml = sr.ReadInnerXml();
            }

            return ctx;
        }
    }

    [XmlCPHandler("TC_Config")]
    internal class TCConfigHandler : XmlHandlerTemplate
    {
        #region Const
        private const string XML_NODE_SET_NAME = "SET_DMR3SYS_SYSTEM_ALIAS";
        #endregion

        #region member
        /// <summary>
        /// Choice keys of system type, network model, text message type, voice call type and phone
        /// call type, mapped to the strings written out; passed to Fill and also read by
        /// FieldPreHandle.
        /// </summary>
        private Dictionary<string, string> maps = new Dictionary<string, string>();
        private List<string> dependence = new List<string>();
        #endregion


        #region ctor
        public TCConfigHandler()
            : base()
        {
            maps = new Dictionary<string, string>() 
            {            
              {DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key, "Capacity_Max_Open_Radio"},
              {DMR3SYS_FNETYPE_Lov.DMREMERALD.Key, "Capacity_Max_Open_System"},
              {DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key, "Capacity_Max_Advantage"},

              {DMR3SYS_NETWORKMODEL_Lov.TINY.Key, "Tiny"},
              {DMR3SYS_NETWORKMODEL_Lov.SMALL.Key, "Small"},
              {DMR3SYS_NETWORKMODEL_Lov.LARGE.Key, "Large"},
              {DMR3SYS_NETWORKMODEL_Lov.HUGE.Key, "Huge"},

              {DMR3SYS_TEXTMESSAGETYPE_Lov.TMS.Key, "Proprietary"},
              {DMR3SYS_TEXTMESSAGETYPE_Lov.DMRTEXTMESSAGE.Key, "DMR_Standard"},
              {DMR3SYS_TEXTMESSAGETYPE_Lov.DMR3SHORTDATA.Key, "Capacity_Max_Short_Data"},

              {DMR3SYS_INDIVADULEVOICECALLTYPE_Lov.OACSU.Key, "OACSU"},
              {DMR3SYS_INDIVADULEVOICECALLTYPE_Lov.FOACSU.Key, "FOACSU"},

              {DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_CONTROL_CHANNEL.Key, "DIALING_DIGITS_ON_CONTROL_CHANNEL"},
              {DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_PAYLOAD_CHANNEL.Key, "DIALING_DIGITS_ON_PAYLOAD_CHANNEL"}
            };

            // Blocks of the same document handled after this record's own fields, in this order.
            this.dependence = new List<string>() 
            {
                "ATIA_CFG_LIST",
                "DMR3_SITE_LIST_TYPE",
                "LE_PARAMETERS_EMERALD",
                "Alt_Intermediary_Data"
            };
        }
        #endregion

        #region HandleRecordAlias
        /// <summary>
        /// Writes the alias into the context node's existing name attribute.
        /// </summary>
        protected override void HandleRecordAlias(string recAlias, object ctx)
        {
            (ctx as XmlNode).Attributes["name"].Value = recAlias;
        }
        #endregion

        #region Handle
        public override object Handle(ICPRecord record, object ctx)
        {
            ctx = this.Fill(record, ctx, maps);
            // Blocks that are missing or have a null record list are skipped entirely.
            foreach (string blockName in dependence.Where(x => record.Document[x]?.CPRecords != null))
            {
                // The ATIA and LE blocks use only their first record, while the site list and
                // backup address blocks pass all their records.
                if (record.Document[blockName].CPRecords.Any())
                {
                    if (blockName.Equals("ATIA_CFG_LIST", StringComparison.Ordinal))
                    {
                        ATIACFGLISTHandler handler = new ATIACFGLISTHandler();
                        handler.Handle(record.Document[blockName].CPRecords[0], ctx);
                    }
                    else if (blockName.Equals("DMR3_SITE_LIST_TYPE", StringComparison.Ordinal))
                    {
                        DMR3SITELISTTYPEHandler handler = new DMR3SITELISTTYPEHandler();
                        handler.Handle(record.Document[blockName].CPRecords, ctx);
                    }
                    else if (blockName.Equals("LE_PARAMETERS_EMERALD", StringComparison.Ordinal))
                    {
                        // Built with CmbSysSetConfig and called through HandlebyTemplate, so the
                        // LE data is filled into this node by template instead of the hard-coded
                        // layout.
                        LEParametersHandler handler = new LEParametersHandler(FileTag.CmbSysSetConfig);
                        handler.HandlebyTemplate(record.Document[blockName].CPRecords[0], ctx);
                    }
                    else if (blockName.Equals("Alt_Intermediary_Data", StringComparison.Ordinal))
                    {
                        BackupTCAddrTemplateHandler handler = new BackupTCAddrTemplateHandler();
                        handler.Handle(record.Document[blockName].CPRecords, ctx);
                    }
                }
                else if (blockName.Equals("Alt_Intermediary_Data", StringComparison.Ordinal))
                {
                    // An Alt_Intermediary_Data block that is present but empty removes the backup
                    // controller from the node; when the block is absent nothing is removed.
                    BackupTCAddrTemplateHandler handler = new BackupTCAddrTemplateHandler();
                    handler.RemoveBackUpController(ctx as XmlNode);
                }
            }

            return ctx;
        }
        #endregion

        #region FieldPreHandle
        /// <summary>
        /// Only DMR3SYS_INDIVADULEVOICECALLTYPE is pre-handled: the packed number is turned into
        /// its choice key through the field's value map, then into OACSU or FOACSU through maps. A
        /// key not in maps makes TryGetValue set cpValue to null; every other field returns an
        /// empty string.
        /// </summary>
        protected override string FieldPreHandle(ICPField field)
        {
            string cpValue = string.Empty;
            if (field.FieldName.Equals("DMR3SYS_INDIVADULEVOICECALLTYPE", StringComparison.Ordinal))
            {
                int packedValue = Convert.ToInt32(field.CPValue);
                cpValue = ElementValueExtensions.FindStringValueByCPValue((field.BLField as IListField).ValueChoiceMap, packedValue);
                this.maps.TryGetValue(cpValue, out cpValue);
            }
            return cpValue;
        }
        #endregion

        #region GetRecordAlias
        /// <summary>
        /// The alias comes from the DMR3Systems record that the record's first field belongs to; a
        /// null record or null alias gives an empty string.
        /// </summary>
        protected override string GetRecordAlias(ICPRecord cpRec)
        {
            string recordAlias = cpRec != null ? cpRec.First().BLField.GetIntraTopSetRecord("DMR3Systems").Alias : null;
            return recordAlias ?? string.Empty;
        }
        #endregion
    }
}
