using BL.Compile.Interface.DataContract;

namespace BL.Compile.Interface
{
    /// <summary>
    /// Class used to describe where RM storage the 0xF855 field content offset information
    /// Provide external library ability to read fields, till now, it is only Ste-Check-In library
    /// </summary>
    public class BlockParamData 
    {
        /// <summary>
        /// the size of LED config field!
        /// </summary>
        public int LEDSize { get; set; }
    }

    /// <summary>
    /// Every hook is an empty virtual method, so a subclass overrides only the steps its CP layout
    /// needs. CreateItemContext is the only one it must write. Context is not assigned here.
    /// </summary>
    public abstract class CPWriter : ICPWriter
    {
        protected CPWriterContext Context;
 
        /// <summary>
        /// Create the context in different CP architecture!
        /// </summary>
        public abstract ItemContext CreateItemContext();

        public virtual void WriteCPHeader()
        {
        }

        public virtual void WriteBlockHeader(ItemContext itCtx, ICPRecord record)
        {
        }

        public virtual void WriteBlockTailer(ItemContext itCtx, ICPRecord record)
        {
        }

        public virtual void BeginWriteBlockBody(ItemContext itCtx, ICPRecord record)
        {
        }

        public virtual void EndWriteBlockBody(ItemContext itCtx, ICPRecord record)
        {
        }

        public virtual void BeginWriteListEntry(ItemContext itCtx, ICPListEntry entry)
        {
        }

        public virtual void EndWriteListEntry(ItemContext itCtx, ICPListEntry entry)
        {
        }

        public virtual void WriteBlockBodyField(ItemContext itCtx, ICPField field)
        {
        }

        public virtual void WriteCPTailer()
        {
        }
    }
}
