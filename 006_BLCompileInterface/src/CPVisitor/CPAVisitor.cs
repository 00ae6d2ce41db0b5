using System;

namespace BL.Compile.Interface.CPVisitor
{
    /// <summary>
    /// The implementation visitor for a CPA codeplug
    /// </summary>
    public abstract class CPAVisitor : IDisposable
    {
        #region Navigate Method

        /// <summary>
        /// Visit a field
        /// </summary>
        /// <param name="field"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual object VisitField(ICPField field, object context)
        {
            // Every hook returns context unchanged, so a subclass overrides only the hooks it
            // needs and the rest pass the context through.
            return context;
        }

        /// <summary>
        /// Visit a record
        /// </summary>
        /// <param name="record"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual object BeginVisitRecord(ICPRecord record, object context)
        {
            return context;
        }

        /// <summary>
        /// The record hooks are separate so a subclass can act at different points of a record
        /// walk. All of them default to pass-through.
        /// </summary>
        public virtual object VisitRecord(ICPRecord record, object context)
        {
            return context;
        }

        public virtual object EndVisitRecordFields(ICPRecord record, object context)
        {
            return context;
        }

        public virtual object EndVisitRecord(ICPRecord record, object context)
        {
            return context;
        }

        /// <summary>
        /// Visit a block type
        /// </summary>
        /// <param name="blk"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual object VisitBlockType(ICPBlockType blk, object context)
        {
            return context;
        }

        public virtual object EndVisitBlockType(ICPBlockType blk, object context)
        {
            return context;
        }

        /// <summary>
        /// Visit a list entry
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual object BeginVisitListEntry(ICPListEntry entry, object context)
        {
            return context;
        }

        public virtual object VisitListEntry(ICPListEntry entry, object context)
        {
            return context;
        }

        public virtual object EndVisitListEntry(ICPListEntry entry, object context)
        {
            return context;
        }

        /// <summary>
        /// Visit a document
        /// </summary>
        /// <param name="cPDocument"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual object VisitDocument(ICPDocument cPDocument, object context)
        {
            return context;
        }

        public virtual object EndVisitDocument(ICPDocument cPDocument, object context)
        {
            return context;
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Standard dispose pattern. Cleanup runs with disposing true, then finalization is
        /// suppressed so the finalizer does not repeat it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty here. Subclasses holding resources override it and free managed ones only when
        /// disposing is true, since the finalizer passes false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Runs only if Dispose() was never called.
        /// </summary>
        ~CPAVisitor()
        {
            Dispose(false);
        }

        #endregion
    }
}
