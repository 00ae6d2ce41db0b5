/*
 * Loads a group-mapping XML template from an embedded resource whose name is built from the
 * subclass's XMLGroupMappingFileName, and keeps it as the Document that later writing fills in.
 * WriteCPHeader must run before WriteCPTailer, because the header creates the Document that the
 * tailer edits.
 */
using BL.Compile.Interface.DataContract;
using Pritatro.Common.CommonLib;
using System.IO;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    internal abstract class CMBMappingWritter : XmlCPWriter
    {
        #region Public methods

        public CMBMappingWritter(CPWriterContext context) : base(context)
        {
        }

        public override void WriteCPHeader()
        {
            using (StreamReader sr = EmbeddedResourceManager.GetStreamReader(this.GetType().Assembly, @"PCR.RadioFeatures.CompileLogic.IA.CPWriter.XmlTemplates." + XMLGroupMappingFileName + ".xml.rm"))
            {
                this.Document = new XmlDocument();
                this.Document.Load(sr);
            }
            // The template-based document is flagged for packing.
            needPack = true;
        }

        public override void WriteCPTailer()
        {
            // Finds the first Map element under a GroupMapsFolder element anywhere in the template
            // and removes it from the root, so the base tailer sees the document without it.
            XmlNode nodeMap = Document.SelectSingleNode("//" + GroupMapsFolder + "/Map");
            Document.DocumentElement.RemoveChild(nodeMap);
            base.WriteCPTailer();
        }
        #endregion

        #region Internal variables

        protected abstract string XMLGroupMappingFileName { get; } // The file under the 'xmlTemplates' folder

        protected abstract string GroupMapsFolder { get; } // The mounting folder in the device xml
        #endregion
        
    }
}
