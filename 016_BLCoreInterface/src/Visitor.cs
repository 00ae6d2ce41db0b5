/*
 * Base for tree visitors. Every visit method does nothing unless overridden, so a subclass handles
 * only the node kinds it needs. InParallel is only stored here.
 */
using System;


namespace BL.Core.Interface
{
    public abstract class Visitor : IDisposable
    {
        public bool InParallel { get; set; }
        public virtual void VisitField(IField field) { }
        public virtual void VisitRootNode(INodeSet root) { }
        public virtual void VisitRootNodeHeader(INodeSet root) { }
        public virtual void VisitRecord(IRecord set) { }
        public virtual void VisitRecordHeader(IRecord set) { }
        public virtual void VisitRecSet(IRecSet set) { }
        public virtual void VisitRecSetHeader(IRecSet set) { }


        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Empty here. The finalizer calls it with false, and Dispose() calls it with true and then
        /// suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }
        ~Visitor()
        {
            Dispose(false);
        }
        #endregion

    }
}
