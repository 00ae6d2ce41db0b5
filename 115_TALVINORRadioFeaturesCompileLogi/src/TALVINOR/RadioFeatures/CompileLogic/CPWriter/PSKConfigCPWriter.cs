using BL.Compile.Interface.DataContract;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    /// <summary>
    /// Generates pskconfig.xml
    /// </summary>
    internal class PSKConfigCPWriter : XmlCPWriter
    {
        public override FileTag Tag => FileTag.PSK;

        public PSKConfigCPWriter(CPWriterContext context) : base(context) { }

        public override void WriteCPHeader()
        {
            Document = new XmlDocument();
            // The root element must exist before the declaration can be inserted ahead of it.
            Document.LoadXml("<PSK_CONFIG></PSK_CONFIG>");
            // The declaration is inserted before the root, so the file begins with the XML 1.0
            // UTF-8 declaration.
            XmlDeclaration declarationNode = Document.CreateXmlDeclaration("1.0", "UTF-8", null);
            Document.InsertBefore(declarationNode, Document.DocumentElement);
        }

        /// <summary>
        /// Checks if a block is supported in user config file.
        /// </summary>
        /// <param name="blockName"> A string containing a blockName. </param>
        /// <returns>A boolea value indicating whether the block is supported in user config file.</returns>
        public override bool IsBlockSupport(string blockName)
        {
            // Only the DMR3Security block is written to pskconfig.xml.
            return blockName == "DMR3Security";
        }

    }
}
