using System.Linq;
using System.Xml;
using BL.Compile.Interface.DataContract;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    /// <summary>
    /// Generates the MNIS user configuration file. No file shows its root element: the root name
    /// and the empty csbkdata_location_suid_range_list node (which SuidRangeHandler fills) are
    /// this build's own layout, in the form of userconfig.xml (VRCCPWriter).
    /// </summary>
    internal class MNISCPWriter : XmlCPWriter
    {
        private readonly string[] supportedBlocks = new string[] { "GENERAL", "EMR_SITE_LIST", "ENHANCED_PRIVACY", "SYMMETRIC_PRIVACY", "PORT_FORWARDING_RULE", "LE_PARAMETERS_EMERALD", "ATIA_CFG_LIST", "CSBKDATA_LOCATION_SUID_RANGE_LIST" };
        public override FileTag Tag => FileTag.MNIS;

        public MNISCPWriter(CPWriterContext context) : base(context) { }

        public override bool IsBlockSupport(string blockName)
        {
            return supportedBlocks.Contains(blockName);
        }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml("<mnis_user_config><csbkdata_location_suid_range_list/></mnis_user_config>");
            XmlDeclaration declarationNode = Document.CreateXmlDeclaration("1.0", "UTF-8", null);
            Document.InsertBefore(declarationNode, Document.DocumentElement);
        }
    }
}
