/*
 * Passes each codeplug-writing step on to seven section writers that share one CPWriterContext.
 * The calls arrive in order: header, then the block, list-entry and field steps for each record,
 * then the tailer. Every step goes to every writer, in the order of the list. The writers shown
 * each claim blocks by name through IsBlockSupport.
 */
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    /// <summary>
    /// Writer of the trunking controller's codeplug (CMSM): hands every step to the section writers
    /// beside it, each taking only the blocks it supports, so the result holds one tagged section
    /// per file (TC/ADJ/SiteAnnouncement/SAC databases, IP, CMB, TGID, SUID, CmbSysSetConfig, PSK)
    /// as PCRCompileManager.SpecialHandlingOnCompileResult reads them back.
    /// </summary>
    internal class CmxtcCPWriter : BL.Compile.Interface.CPWriter
    {
        /// <summary>
        /// Every override below walks this list front to back, so a step reaches SQLiteCPWriter
        /// first and PSKConfigCPWriter last.
        /// </summary>
        private readonly List<ICPWriter> writers;

        public CmxtcCPWriter(CPWriterContext context)
        {
            // All seven writers get this same context object, so what one puts in it the others
            // can see.
            Context = context;
            writers = new List<ICPWriter>
            {
                new SQLiteCPWriter(context),
                new IPCPWriter(context),
                new CMBCPWriter(context),
                new TGIDMappingWriter(context),
                new SUIDMappingWriter(context),
                new CmbSysSetConfigCPWriter(context),
                new PSKConfigCPWriter(context)
            };
        }

        /// <summary>
        /// Each writer receives the same ItemContext for a block, so none holds per-block state of
        /// its own here.
        /// </summary>
        public override ItemContext CreateItemContext()
        {
            return new ItemContext();
        }

        public override void WriteCPHeader()
        {
            // The section writers shown create their XmlDocument in WriteCPHeader, so this call
            // must come before any block call.
            writers.ForEach(w => w.WriteCPHeader());
        }

        public override void WriteBlockHeader(ItemContext itCtx, ICPRecord record)
        {
            writers.ForEach(w => w.WriteBlockHeader(itCtx, record));
        }

        public override void WriteBlockTailer(ItemContext itCtx, ICPRecord record)
        {
            writers.ForEach(w => w.WriteBlockTailer(itCtx, record));
        }

        public override void BeginWriteBlockBody(ItemContext itCtx, ICPRecord record)
        {
            writers.ForEach(w => w.BeginWriteBlockBody(itCtx, record));
        }

        public override void EndWriteBlockBody(ItemContext itCtx, ICPRecord record)
        {
            writers.ForEach(w => w.EndWriteBlockBody(itCtx, record));
        }

        public override void BeginWriteListEntry(ItemContext itCtx, ICPListEntry entry)
        {
            writers.ForEach(w => w.BeginWriteListEntry(itCtx, entry));
        }

        public override void EndWriteListEntry(ItemContext itCtx, ICPListEntry entry)
        {
            writers.ForEach(w => w.EndWriteListEntry(itCtx, entry));
        }

        public override void WriteBlockBodyField(ItemContext itCtx, ICPField field)
        {
            writers.ForEach(w => w.WriteBlockBodyField(itCtx, field));
        }

        public override void WriteCPTailer()
        {
            // This runs last, after every block; for the mapping writers it removes the template
            // Map element.
            writers.ForEach(w => w.WriteCPTailer());
        }
    }
}
