/*
 * Registered for Alt_Intermediary_Data records. It appends one alt_intermediary element per record
 * to a shared alt_intermediary_list, which is reused if present and otherwise created. Then it
 * makes sure the le_parameters_emerald/le/alt_intermediary_config path exists and points it at
 * that list's name. Repeated records therefore accumulate as siblings in one list.
 */
using System.Collections.Generic;
using System.Xml;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCPHandler("Alt_Intermediary_Data")]
    internal class BackupTCAddrHandler : RecordHandlerBase
    {
        #region implement RecordHandlerBase
        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlCtx = ctx as XmlNode;
            // SelectSingleNode with a bare name matches only a direct child of the context node.
            var list = xmlCtx.SelectSingleNode(AltIntermediaryList) ?? CreateElement(xmlCtx, AltIntermediaryList);
            var name = "Alt Intermediary List 1";
            CreateAttribute(list, "name", name);
            var altIntermediary = xmlCtx.OwnerDocument.CreateElement(AltIntermediary);
            foreach (ICPField field in record)
            {
                var attrName = GetFieldName(field.FieldName);
                CreateAttribute(altIntermediary, attrName, field.CPValue.ToString());
            }
            list.AppendChild(altIntermediary);

            var leParametersEmerald = xmlCtx.SelectSingleNode(LeParametersEmerald) ?? CreateElement(xmlCtx, LeParametersEmerald);
            var le = leParametersEmerald.SelectSingleNode(Le) ?? CreateElement(leParametersEmerald, Le);
            var altIntermediaryConfig = le.SelectSingleNode(AltIntermediaryConfig) ?? CreateElement(le, AltIntermediaryConfig);
            CreateAttribute(altIntermediaryConfig, AltIntermediaryList, name);
            return ctx;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Maps the IP and port fields to attribute names; every other field name becomes id.
        /// </summary>
        private string GetFieldName(string CPFieldName)
        {
            switch(CPFieldName)
            {
                case "RTCAB_IPADDRESS":
                    return "ip_addr";
                case "RTCAB_PORTNUMBER":
                    return "udp_port";
            }
            return "id";
        }
        #endregion

        #region constant string
        private static readonly string AltIntermediary = "alt_intermediary";
        private static readonly string AltIntermediaryList = AltIntermediary + "_list";
        private static readonly string LeParametersEmerald = "le_parameters_emerald";
        private static readonly string Le = "le";
        private static readonly string AltIntermediaryConfig = AltIntermediary + "_config";

        #endregion
    }
}
