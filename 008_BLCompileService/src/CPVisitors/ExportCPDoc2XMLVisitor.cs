/*
 * Serializes a codeplug document tree into indented UTF-8 XML by turning the visitor's begin and
 * end callbacks into nested elements: a Codeplug root, a BLOCK per block type, a BLOCK_RECORD per
 * record, a LIST_ENTRY per list entry, and a self-closed FIELD per field that carries its name and
 * value. Every write goes through one XmlWriter into an in-memory stream owned by the instance,
 * and CPXML decodes that stream's bytes. The traversal must call VisitDocument first and
 * EndVisitDocument last, because only the latter closes the root and flushes the writer, so
 * reading CPXML earlier can yield partial text.
 */
using System;
using System.Linq;
using System.IO;
using BL.Compile.Service.Helper;
using System.Xml;
using System.Globalization;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Interface;
namespace BL.Compile.Service.CPVisitors
{
    internal class ExportCPDoc2XMLVisitor : CPAVisitor
    {

        /// <summary>
        /// Backing buffer for the writer; it holds the raw UTF-8 bytes that CPXML decodes.
        /// </summary>
        private readonly MemoryStream ms = new MemoryStream();

        private readonly XmlWriter xmlWriter;

        /// <summary>
        /// Decodes whatever bytes the writer has flushed so far, so the text is complete only after
        /// EndVisitDocument has run.
        /// </summary>
        public string CPXML => System.Text.Encoding.UTF8.GetString(this.ms.ToArray());

        public ExportCPDoc2XMLVisitor()
        {
            // The UTF8Encoding(false) setting writes no byte order mark, so the decoded string
            // does not start with one.
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                Encoding = new System.Text.UTF8Encoding(false),
                NewLineChars = Environment.NewLine,
            };
            xmlWriter = XmlWriter.Create(ms, settings);
        }

        #region CPVisitor Member


        public override object VisitDocument(ICPDocument cPDocument, object context)
        {
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("Codeplug");
            return context;
        }


        /// <summary>
        /// Closes the Codeplug root and ends the document, then flushes buffered output into the
        /// stream so CPXML can see all of it.
        /// </summary>
        public override object EndVisitDocument(ICPDocument cPDocument, object context)
        {
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            return context;
        }
        //only process begin visit
        public override object VisitBlockType(ICPBlockType blk, object context)
        {
            // The element stays open so records visited inside the block nest under it until
            // EndVisitBlockType closes it.
            xmlWriter.WriteStartElement("BLOCK");
            // Spaces become underscores, for example a block named "Zone List" is written as
            // Name="Zone_List".
            xmlWriter.WriteAttributeString("Name", blk.Name.Replace(" ", "_"));

            return context;
        }


        //only process end visit
        public override object EndVisitBlockType(ICPBlockType blk, object context)
        {
            // Each WriteEndElement closes the innermost open element, so the traversal must pair
            // begin and end calls in nested order.
            xmlWriter.WriteEndElement();
            return context;
        }

        //begin visit
        public override object BeginVisitRecord(ICPRecord record, object context)
        {  
            xmlWriter.WriteStartElement("BLOCK_RECORD");
            // The invariant culture keeps the index in plain digits whatever the thread culture
            // is.
            xmlWriter.WriteAttributeString("Index", Convert.ToString(record.Index, CultureInfo.InvariantCulture));
            return context;
        }

        public override object EndVisitRecord(ICPRecord record, object context)
        {
            xmlWriter.WriteEndElement();
            return context;
        }


        //begin visit
        public override object BeginVisitListEntry(ICPListEntry entry, object context)
        {
           
            xmlWriter.WriteStartElement("LIST_ENTRY");
            xmlWriter.WriteAttributeString("Index", Convert.ToString(entry.Index, CultureInfo.InvariantCulture));
            return context;
        }


        public override object EndVisitListEntry(ICPListEntry entry, object context)
        {
            xmlWriter.WriteEndElement();
            return base.EndVisitListEntry(entry, context);
        }

        public override object VisitField(ICPField field, object context)
        {
           
            // A field has no children, so its element is opened and closed within this one call.
            xmlWriter.WriteStartElement("FIELD");
            xmlWriter.WriteAttributeString("Name", field.FieldName.Replace(" ", "_"));
            xmlWriter.WriteAttributeString("Value", Convert.ToString(field.CPValue, CultureInfo.InvariantCulture));
            xmlWriter.WriteEndElement();
            return base.VisitField(field, context);
        }

        #endregion
    }
}
