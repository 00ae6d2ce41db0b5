/*
 * Fills backup trunking controller entries from a template. The first record fills the existing
 * trunking_controller_ip_port_cfg. Each further record gets a deep copy of that template, imported
 * and appended under backup_trunking_controllers, before it is filled. Single records go through
 * the inherited Fill with an empty map.
 */
using BL.Compile.Interface;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    class BackupTcAddrTemplateHandler : XmlHandlerTemplate
    {
        private const string PARENT_XML_NODE_NAME = "backup_trunking_controllers";
        private const string XML_NODE_NAME = "trunking_controller_ip_port_cfg";
        private readonly Dictionary<string, string> maps = new Dictionary<string, string>();

        public override object Handle(ICPRecord record, object ctx)
        {
            return Fill(record, ctx, maps);
        }

        /// <summary>
        /// With an empty list nothing is filled or appended, and ctx is returned as is.
        /// </summary>
        public object Handle(List<ICPRecord> recs, object ctx)
        {
            var parent = ctx as XmlNode;
            var template = GetTemplate(parent);
            if (recs.Any())
            {
                var record = recs.First();
                Handle(record, ctx);
                foreach (var rec in recs.Skip(1))
                {
                    var newnode = template.CloneNode(true);
                    newnode = parent.OwnerDocument.ImportNode(newnode, true);
                    // The leading // searches from the document root, so the container does not
                    // need to lie below ctx.
                    parent.SelectSingleNode("//" + PARENT_XML_NODE_NAME).AppendChild(newnode);
                    Handle(rec, ctx);
                }
            }
            return ctx;
        }

        private XmlNode GetTemplate(XmlNode ctx)
        {
            return ctx.SelectSingleNode("//" + PARENT_XML_NODE_NAME + "//" + XML_NODE_NAME);

        }
        public void RemoveBackUpController(XmlNode ctx)
        {
            // RemoveAll drops every child and attribute of the container, including the template
            // entry.
            ctx.SelectSingleNode("//" + PARENT_XML_NODE_NAME).RemoveAll();
        }
    }
}
