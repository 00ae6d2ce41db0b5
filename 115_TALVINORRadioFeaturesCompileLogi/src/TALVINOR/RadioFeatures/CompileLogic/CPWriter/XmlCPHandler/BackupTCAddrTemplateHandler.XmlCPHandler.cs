/*
 * Writes a list of records into repeated trunking_controller_ip_port_cfg nodes under
 * backup_trunking_controllers. The first node found in the document serves as the template. Each
 * record is filled through the base template's Fill with an empty name map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    internal class BackupTCAddrTemplateHandler : XmlHandlerTemplate
    {
        Dictionary<string, string> maps = new Dictionary<string, string>();
        private const string PARENT_XML_NODE_NAME = "backup_trunking_controllers";
        private const string XML_NODE_NAME = "trunking_controller_ip_port_cfg";

        #region implement XmlHandlerTemplate
        public override object Handle(ICPRecord record, object ctx)
        {
            return this.Fill(record, ctx, maps);
        }

        /// <summary>
        /// The first record fills the existing node. Each later record first appends a deep copy of
        /// the template to backup_trunking_controllers and is then filled. An empty list leaves the
        /// document unchanged.
        /// </summary>
        public object Handle(List<ICPRecord> recs, object ctx)
        {
            XmlNode xmlCtx = ctx as XmlNode;
            var template = GetTemplate(xmlCtx);

            if (recs.Any())
            {
                Handle(recs.First(), ctx);
                foreach (var rec in recs.Skip(1))
                {
                    var n = template.CloneNode(true);
                    n = xmlCtx.OwnerDocument.ImportNode(n, true);
                    xmlCtx.SelectSingleNode("//backup_trunking_controllers").AppendChild(n);
                    Handle(rec, ctx);
                }
            }

            return ctx;
        }

        #endregion

        private XmlNode GetTemplate(XmlNode ctx)
        {
            return ctx.SelectSingleNode("//" + PARENT_XML_NODE_NAME + "//" + XML_NODE_NAME);
        }

        /// <summary>
        /// RemoveAll drops every child and attribute of backup_trunking_controllers, leaving the
        /// element itself empty.
        /// </summary>
        public void RemoveBackUpController(XmlNode ctx)
        {
            ctx.SelectSingleNode("//" + PARENT_XML_NODE_NAME).RemoveAll();
        }
    }
}
