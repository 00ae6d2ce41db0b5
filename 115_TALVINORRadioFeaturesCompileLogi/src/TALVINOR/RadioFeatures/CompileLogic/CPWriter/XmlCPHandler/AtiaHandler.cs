/*
 * Writes one atia_cfg_list element per record, named "atia list 1", holding three atia_ip_port_cfg
 * entries built from the record's call-monitor application 1, 2 and 3 IP and UDP port fields.
 * CreateCfg is called in that fixed order, so the entries always come out as application 1, 2,
 * then 3.
 */
using BL.Compile.Interface;
using System.Xml;
using CommonUtility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("ATIA_CFG_LIST")]
    class AtiaHandler : RecordHandlerBase
    {
        private const string NAME = "name";
        private const string ATIA_CFG_LIST = "atia_cfg_list";
        private const string ATIA_IP_PORT_CFG = "atia_ip_port_cfg";
        private const string IP = "ip";
        private const string PORT = "port";


        public override object Handle(ICPRecord record, object ctx)
        {
            var ele = ctx as XmlNode;
            var cfglist = CreateElement(ele, ATIA_CFG_LIST);
            // LeParametersHandler writes the same literal into its atia_config element, so both
            // must change together or that reference no longer names this list.
            CreateAttribute(cfglist, NAME, "atia list 1");
            CreateCfg(cfglist, record, RepeatableFieldNames.MNISSYS_CALL_MONITOR_APPLICATION1_IP, RepeatableFieldNames.MNISSYS_CALL_MONITOR_APPLICATION1_UDPPORT);
            CreateCfg(cfglist, record, RepeatableFieldNames.MNISSYS_CALL_MONITOR_APPLICATION2_IP, RepeatableFieldNames.MNISSYS_CALL_MONITOR_APPLICATION2_UDPPORT);
            CreateCfg(cfglist, record, RepeatableFieldNames.MNISSYS_CALL_MONITOR_APPLICATION3_IP, RepeatableFieldNames.MNISSYS_CALL_MONITOR_APPLICATION3_UDPPORT);
            return ctx;
        }

        /// <summary>
        /// Each call adds one atia_ip_port_cfg under list, with ip and port attributes taken from
        /// the two named fields of the record.
        /// </summary>
        private void CreateCfg(XmlElement list, ICPRecord record, string ipRecordSetName, string portRecordSetName)
        {
            var atia_cfg = CreateElement(list, ATIA_IP_PORT_CFG);
            CreateAttribute(atia_cfg, IP, GetCPValue(record[ipRecordSetName]).ToString());
            CreateAttribute(atia_cfg, PORT, GetCPValue(record[portRecordSetName]).ToString());
        }
    }
}
