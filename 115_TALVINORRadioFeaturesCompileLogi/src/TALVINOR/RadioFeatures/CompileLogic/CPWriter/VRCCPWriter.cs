/*
 * Builds a user configuration XML document whose root is vrcgw_user_config, preceded by a UTF-8
 * declaration. The writer accepts only the five block names in supportedBlocks, and each
 * WriteCPHeader call replaces any earlier Document.
 */
using BL.Compile.Interface.DataContract;
using System.Xml;
using System.Linq;
namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    /// <summary>
    /// Generates userconfig.xml
    /// </summary>
    internal class VRCCPWriter : XmlCPWriter
    {
        private readonly string[] supportedBlocks = new string[] { "GENERAL", "LE_PARAMETERS_EMERALD", "ATIA_CFG_LIST","DMR3_SITE_LIST_TYPE","Alt_Intermediary_Data" };
        public override FileTag Tag => FileTag.VRC;

        public VRCCPWriter(CPWriterContext context) : base(context) { }

        public override bool IsBlockSupport(string blockName)
        {
            // Matching uses default string equality, which is exact and case-sensitive, so
            // "general" is rejected.
            return supportedBlocks.Contains(blockName);
        }
        private const string ROOTELEMENT = "<vrcgw_user_config></vrcgw_user_config>";
        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            Document.LoadXml(ROOTELEMENT);
            XmlDeclaration declarationNode = Document.CreateXmlDeclaration("1.0", "UTF-8", null);
            // The declaration goes before the root element so that it becomes the document's first
            // node.
            Document.InsertBefore(declarationNode, Document.DocumentElement);
        }
    }
}
