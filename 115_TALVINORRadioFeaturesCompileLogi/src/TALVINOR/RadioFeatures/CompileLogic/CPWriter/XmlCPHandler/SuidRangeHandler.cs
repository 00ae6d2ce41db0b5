/*
 * Adds one suid_range element per list entry of the record to the
 * csbkdata_location_suid_range_list child of the context node. Each element carries the entry's
 * LOCATION_SUID_RANGE_MIN as begin and LOCATION_SUID_RANGE_MAX as end, written with invariant
 * culture. For example, min 100 and max 200 give begin="100" end="200". Entries are appended in
 * list order. If the node has no such child, nothing changes. The context is returned.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using System.Globalization;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("CSBKDATA_LOCATION_SUID_RANGE_LIST")]
    internal class SuidRangeHandler : RecordHandlerBase
    {
        public const string CSBKDATA_LOCATION_SUID_RANGE_LIST = "csbkdata_location_suid_range_list";
        public const string NAME = "name";
        public const string WILDCARD_FLAG = "wildcard_flag";
        public const string SUPPORT_MODE = "support_mode";
        public const string SUID_RANGE = "suid_range";
        public const string BEGIN = "begin";
        public const string END = "end";

        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlNode = ctx as XmlNode;
            // A bare name selects only a direct child of the context node.
            var csBKlistNode = xmlNode.SelectSingleNode(CSBKDATA_LOCATION_SUID_RANGE_LIST);
            if (csBKlistNode != null)
            {
                foreach (var cpListEntry in record.CPListEntries)
                {
                    // Created through the owner document so it can be filled with attributes
                    // before being appended.
                    var suidNode = xmlNode.OwnerDocument.CreateElement(SUID_RANGE);
                    var suidMin = ((ICPRepeatableItem<ICPField>)cpListEntry)["LOCATION_SUID_RANGE_MIN"].BLField.Cast<IIntegerField>();
                    CreateAttribute(suidNode, BEGIN, suidMin.Value.ToString(CultureInfo.InvariantCulture));
                    var suidMax = ((ICPRepeatableItem<ICPField>)cpListEntry)["LOCATION_SUID_RANGE_MAX"].BLField.Cast<IIntegerField>();
                    CreateAttribute(suidNode, END, suidMax.Value.ToString(CultureInfo.InvariantCulture));
                    csBKlistNode.AppendChild(suidNode);
                }
            }

            return ctx;
        }
    }
}
