/*
 * Fills site list XML from a template. The first record fills the existing sites child of the
 * context node. Each further record gets a deep copy of that sites node, appended directly to the
 * context node, before it is filled. Site type choice keys are translated to RF_Site or
 * Gateway_Site through the map passed to Fill. The alias override replaces the
 * {SET_SLIST_SITE_ALIAS} placeholder with the alias of the record that owns the first field.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    class Dmr3SitelisttypeHandler : XmlHandlerTemplate
    {
        private const string XML_NODE_NAME = "sites";
        private readonly Dictionary<string, string> maps;
        private const string XML_NODE_SET_NAME = "SET_SLIST_SITE_ALIAS";

        public Dmr3SitelisttypeHandler()
        {
            maps = new Dictionary<string, string>
                    {
                         { SLIST_TYPE_Lov.RFSITE.Key, "RF_Site"},
                         { SLIST_TYPE_Lov.GWSITE.Key, "Gateway_Site"}
                    };
        }

        public override object Handle(ICPRecord record, object ctx)
        {
            return Fill(record, ctx, maps);
        }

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
                    // Unlike the backup controller handler, the copy goes straight under the
                    // context node, beside the original sites node.
                    parent.AppendChild(newnode);
                    Handle(rec, ctx);

                }
            }
            return ctx;
        }

        protected override void HandleRecordAlias(string recAlias, object ctx)
        {
            var node = ctx as XmlNode;
            var template = node.InnerXml;
            // Rewriting InnerXml reparses the whole subtree and replaces every occurrence of the
            // placeholder at once.
            template = template.Replace("{" + XML_NODE_SET_NAME + "}", recAlias);
            node.InnerXml = template;
        }

        protected override string GetRecordAlias(ICPRecord cpRec)
        {
            var alias = string.Empty;
            if (cpRec != null)
            {
                // A null record yields an empty alias; otherwise First() requires the record to
                // have at least one field.
                alias = (cpRec.First().BLField.Parent as IRecord).Alias;
            }
            return alias;
        }

        private XmlNode GetTemplate(XmlNode ctx)
        {
            return ctx.SelectSingleNode(XML_NODE_NAME);
        }

    }
}
