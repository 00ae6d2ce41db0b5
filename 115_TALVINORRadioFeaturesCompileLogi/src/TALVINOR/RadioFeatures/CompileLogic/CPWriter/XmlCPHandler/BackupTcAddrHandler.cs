/*
 * Adds one alt_intermediary entry per record to a shared alt_intermediary_list under the context
 * node, then points le_parameters_emerald/le/alt_intermediary_config at that list by name. The
 * list and each element of the config chain are looked up first and created only when missing.
 * Repeated calls on the same context therefore append entries to one list instead of making new
 * lists.
 */
using BL.Compile.Interface;
using System.Xml;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("Alt_Intermediary_Data")]
    class BackupTcAddrHandler : RecordHandlerBase
    {
        #region constants
        private static readonly string AltIntermediary = "alt_intermediary";
        private static readonly string AltIntermediaryList = "alt_intermediary_list";
        private static readonly string LeParametersEmerald = "le_parameters_emerald";
        private static readonly string Le = "le";
        private static readonly string AltIntermediaryConfig = "alt_intermediary_config";
        #endregion
        public override object Handle(ICPRecord record, object ctx)
        {
            var ele = ctx as XmlNode;
            // The XPath has no leading slash, so only a direct child of ele is matched.
            var list = ele.SelectSingleNode(AltIntermediaryList) ?? CreateElement(ele, AltIntermediaryList);
            var name = "Alt Intermediary List 1";
            CreateAttribute(list, "name", name);
            // Built unattached with OwnerDocument.CreateElement and appended only after all field
            // attributes are set.
            var itmdls = ele.OwnerDocument.CreateElement(AltIntermediary);
            foreach (var item in record)
            {
                var attr = GetFieldName(item.FieldName);
                CreateAttribute(itmdls, attr, item.CPValue.ToString());
            }
            list.AppendChild(itmdls);
            var emerald = ele.SelectSingleNode(LeParametersEmerald) ?? CreateElement(ele, LeParametersEmerald);
            var le = emerald.SelectSingleNode(Le) ?? CreateElement(emerald, Le);
            var alt = le.SelectSingleNode(AltIntermediaryConfig) ?? CreateElement(le, AltIntermediaryConfig);
            CreateAttribute(alt, AltIntermediaryList, name);
            return ctx;
        }

        /// <summary>
        /// Maps the IP field to ip_addr and the port field to udp_port; any other field name maps
        /// to id.
        /// </summary>
        private string GetFieldName(string CPFieldName)
        {
            switch (CPFieldName)
            {
                case RepeatableFieldNames.RTCAB_IPADDRESS:
                    return "ip_addr";
                case RepeatableFieldNames.RTCAB_PORTNUMBER:
                    return "udp_port";
                default:
                    return "id";

            }
        }
    }
}
