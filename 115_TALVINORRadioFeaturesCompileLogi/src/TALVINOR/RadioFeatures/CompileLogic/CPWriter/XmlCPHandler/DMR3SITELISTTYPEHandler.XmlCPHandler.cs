/*
 * Fills site list records into the XML through the base template, mapping the RF and gateway site
 * type keys to "RF_Site" and "Gateway_Site". It overrides how a record's alias is found and how
 * that alias is written into the document. For a list of records, each record after the first gets
 * a copy of the first sites child appended to the context before it is filled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler{
    internal class DMR3SITELISTTYPEHandler : XmlHandlerTemplate
    {
        private const string XML_NODE_NAME = "sites";
        private Dictionary<string, string> maps;
        private const string XML_NODE_SET_NAME = "SET_SLIST_SITE_ALIAS";

        public DMR3SITELISTTYPEHandler():base()
        {
            maps = new Dictionary<string, string>{
                 {TALVINOR.RadioFeatures.Consts.SLIST_TYPE_Lov.RFSITE.Key,                "RF_Site"},
                 {TALVINOR.RadioFeatures.Consts.SLIST_TYPE_Lov.GWSITE.Key,                "Gateway_Site"}
            };
        }

        #region implement XmlHandlerTemplate
        public override object Handle(ICPRecord record, object ctx)
        {
            return this.Fill(record, ctx, maps);
        }

        /// <summary>
        /// Replaces every {SET_SLIST_SITE_ALIAS} marker in the context's inner XML, for example
        /// turning a marker into North for alias North. Assigning InnerXml reparses the text and
        /// replaces all child nodes.
        /// </summary>
        protected override void HandleRecordAlias(string recAlias, object ctx)
        {
            XmlNode xmlCtx = ctx as XmlNode;
            var xmlInnerText = xmlCtx.InnerXml;
            xmlInnerText = xmlInnerText.Replace("{" + XML_NODE_SET_NAME + "}", recAlias);
            xmlCtx.InnerXml = xmlInnerText;
        }

        /// <summary>
        /// Takes the alias from the record that owns the first field's BL field; a null record
        /// yields an empty string.
        /// </summary>
        protected override string GetRecordAlias(ICPRecord cpRec)
        {
            string recordAlias = string.Empty;
            if (null != cpRec)
            {
                IRecord rec = cpRec.First().BLField.Parent as IRecord;
                recordAlias = rec.Alias;
            }

            return recordAlias;
        }

        /// <summary>
        /// Unlike the backup controller handler, copies are appended directly to the context node.
        /// An empty list leaves the context unchanged.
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
                    xmlCtx.AppendChild(n);
                    Handle(rec, ctx);
                }
            }

            return ctx;
        }
        #endregion

        private XmlNode GetTemplate(XmlNode ctx)
        {
            return ctx.SelectSingleNode(XML_NODE_NAME);
        }        
    }
}
