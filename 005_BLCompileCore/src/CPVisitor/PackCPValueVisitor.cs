/*
 * Writes a CP document out through an ICPWriter while the document is walked, and each visit turns
 * its context into the one returned for the next level. The document visit stores the Codeplug
 * context and writes the CP header. A block type turns the Codeplug into the ish type found by the
 * block's name. A record turns that ish type into an item context, which it gets from the writer
 * or, when the writer returns null, builds itself with a possibly modified block layout. Field,
 * list entry and record-end visits all write against that item context, and the end of the
 * document writes the CP tailer.
 */
using BL.Compile.Core.Definitions;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Utility;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BL.Compile.Core.CPVisitor
{
    internal class PackCPValueVisitor : CPAVisitor
    {
        private readonly BL.Compile.Core.Interface.IContextHelper contextFinder;
        private readonly IBLDocument _blDoc; 

        private readonly LogHelper _logHelper;
        private Codeplug _codeplug;
        private readonly PackUnpackContext _context;
        private readonly ICPWriter _cpWriter; 

        public PackCPValueVisitor(PackUnpackContext ctx, ICPWriter cpWriter, IBLDocument doc, BL.Compile.Core.Interface.IContextHelper fieldFinder, 
            LogHelper logHelper )
        {
            _context = ctx;
            _cpWriter = cpWriter; 
            _logHelper = logHelper;
            _blDoc = doc;
            contextFinder = fieldFinder; 
        }

        /// <summary>
        /// The context should be the item context returned by VisitRecord; any other type reaches
        /// the writer as null.
        /// </summary>
        public override object VisitField(ICPField field, object context)
        {

            var parentItemContext = context as ItemContext;
            Loger.Debug("Packing field<" + field.FullName + ">: " + field.CPValue?.ToString() + " - " + field.BLValue?.ToString() + " - " + field.BLPath);
            _cpWriter.WriteBlockBodyField(parentItemContext, field);

            return context;
        }

        public override object VisitRecord(ICPRecord record, object context)
        {
            var parentIshType = context as IshType;

            var itemCtx = _cpWriter.CreateItemContext(); 
            // Only item contexts built here get the layout fixup; a context supplied by the writer
            // is used as returned.
            if(itemCtx == null)
            {
                itemCtx = new IshItemContext(parentIshType); 
                FixupCPLayoutSetting(record, (itemCtx as IshItemContext)); 
            }

            _cpWriter.WriteBlockHeader(itemCtx, record);

            // The item context is returned so that fields and end steps of this record write
            // against it.
            return itemCtx;
        }

        public override object EndVisitRecordFields(ICPRecord record, object context)
        {
            var itemCtx = context as ItemContext;
            _cpWriter.EndWriteBlockBody(itemCtx, record);
            return context;
        }

        public override object EndVisitRecord(ICPRecord record, object context)
        {
            var itemCtx = context as ItemContext;
            _cpWriter.WriteBlockTailer(itemCtx, record);

            return context;
        }

        /// <summary>
        /// Needs a Codeplug context. The ish type matching the block name is returned as the new
        /// context, and a missing type throws. An empty block type is only logged and is still
        /// returned.
        /// </summary>
        public override object VisitBlockType(BL.Compile.Interface.ICPBlockType blk, object context)
        {
            var ishType = BL.Compile.Core.Utility.Utilities.GetIshTypeFromName(context as Codeplug, blk.Name);
            if(ishType == null)
            {
                throw new ArgumentNullException("blk", string.Format(CultureInfo.InvariantCulture, "not found ish type {0}", blk?.Name));
            }

            Loger.Debug("\nPacking block type: " + blk.Name + " - " + ishType.Value.ToString());

            if (!blk.Any())
            {
                Loger.Debug("Empty block type: " + blk.Name);
            }

            return ishType;
        }

        /// <summary>
        /// Opens the list entry in the writer against the current item context and passes that
        /// context on unchanged.
        /// </summary>
        public override object BeginVisitListEntry(BL.Compile.Interface.ICPListEntry entry, object context)
        {
            var parentItemContext = context as ItemContext;

            _cpWriter.BeginWriteListEntry(parentItemContext, entry); 

            return context; 
        }

        public override object VisitListEntry(BL.Compile.Interface.ICPListEntry entry, object context)
        {

            Loger.Debug("\nPacking list entry: " + entry.Index.ToString());
            return context;
        }

        /// <summary>
        /// Closes the list entry in the writer, matching BeginVisitListEntry.
        /// </summary>
        public override object EndVisitListEntry(ICPListEntry entry, object context)
        {
            var parentItemContext = context as ItemContext;

            _cpWriter.EndWriteListEntry(parentItemContext, entry);

            return context;
        }

        public override object VisitDocument(ICPDocument cPDocument, object context)
        {
            Loger.Debug("Start Packing...");
            _codeplug = context as Codeplug;

            _cpWriter.WriteCPHeader();

            return context;
        }

        public override object EndVisitDocument(ICPDocument cPDocument, object context)
        {
            Loger.Debug("Finished Packing...");

            _cpWriter.WriteCPTailer();
            return context;
        }

        /// <summary>
        /// The modifier is looked up by the name of the record's parent and runs only when both it
        /// and the BL document are present. Each returned descriptor names a public property of the
        /// block layout's runtime type, which is set by reflection to the descriptor's value. An
        /// unknown property name throws, and a null or empty result changes nothing.
        /// </summary>
        private void FixupCPLayoutSetting(ICPRecord record, IshItemContext itCtx)
        {
            var blkLayout = itCtx.blkLayout;
            var blkSyncRefType = record.Parent.Name;
            var layoutModifier = contextFinder.FindCPLayoutModifier(blkSyncRefType) as BL.Compile.Interface.GetCPLayoutModifier;           
           
            if (layoutModifier != null && _blDoc != null)
            {
                var descrs = layoutModifier(record, _blDoc);
                if(descrs != null && descrs.Any())
                {
                    foreach(var descr in descrs)
                    {
                        var p = blkLayout.GetType().GetProperty(descr.PropertyName);
                        if(p == null)
                        {
                            throw new ArgumentNullException("itCtx", string.Format(CultureInfo.InvariantCulture, "Property not found: {0}", descr?.PropertyName));
                        }
                        p.SetValue(blkLayout, descr.Value);
                    }
                }
            }
        }
    }
}
