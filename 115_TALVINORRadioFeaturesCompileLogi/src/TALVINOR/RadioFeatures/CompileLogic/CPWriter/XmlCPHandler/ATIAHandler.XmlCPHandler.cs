/*
 * Registered for ATIA_CFG_LIST blocks. It adds one atia_cfg_list element, named "atia list 1",
 * under the XML context node. Under that element it adds three atia_ip_port_cfg entries, one for
 * each call monitor application, with ip and port attributes read from the record's fields. It
 * returns the same context it was given.
 */
using System.Xml;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCPHandler("ATIA_CFG_LIST")]
    internal class ATIAHandler : RecordHandlerBase
    {
        private const string NAME = "name";
        private const string ATIA_CFG_LIST = "atia_cfg_list";
        private const string ATIA_IP_PORT_CFG = "atia_ip_port_cfg";
        private const string IP = "ip";
        private const string PORT = "port";


        #region Implement RecordHandlerBase

        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlCtx = ctx as XmlNode;
            var atiaCfgList = CreateElement(xmlCtx, ATIA_CFG_LIST);
            CreateAttribute(atiaCfgList, NAME, "atia list 1");
            CreateCfg(atiaCfgList, record, "MNISSYS_CALL_MONITOR_APPLICATION1_IP", "MNISSYS_CALL_MONITOR_APPLICATION1_UDPPORT");
            CreateCfg(atiaCfgList, record, "MNISSYS_CALL_MONITOR_APPLICATION2_IP", "MNISSYS_CALL_MONITOR_APPLICATION2_UDPPORT");
            CreateCfg(atiaCfgList, record, "MNISSYS_CALL_MONITOR_APPLICATION3_IP", "MNISSYS_CALL_MONITOR_APPLICATION3_UDPPORT");
            return ctx;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Looks up both fields by name on the record and writes their CP values as strings.
        /// Calling this once per application is what produces three sibling entries in field order
        /// 1, 2, 3.
        /// </summary>
        private XmlElement CreateCfg(XmlElement list, ICPRecord record, string ipRecordSetName, string portRecordSetName)
        {
            var ipPortCfg = CreateElement(list, ATIA_IP_PORT_CFG);
            CreateAttribute(ipPortCfg, IP, GetCPValue(record[ipRecordSetName]).ToString());
            CreateAttribute(ipPortCfg, PORT, GetCPValue(record[portRecordSetName]).ToString());
            return ipPortCfg;
        }

        #endregion

    }
}
