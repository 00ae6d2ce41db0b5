/*
 * Holds a composite item whose contents live in one DataArea, and the size of that DataArea's
 * packed byte stream is the item's Length. The three constructors differ only in where that stream
 * comes from: a fresh empty DataArea, a new buffer of a fixed capacity, or a stream the caller
 * supplies, such as the slice an item factory cuts from a partition image. The item owns its
 * DataArea and releases it through Dispose. The finalizer only marks the item as disposed.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using BL.Compile.Core.Ish.Layouts;

    public class CompositeItem : IshItem, IDisposable
    {
        private bool disposed;

        public CompositeItem(CompositeType ishType, int id, CompositeLayout layout)
            : base(ishType, id, layout)
        {
            this.DataArea = new DataArea();
        }

        public CompositeItem(CompositeType ishType, int id, int capacity, CompositeLayout layout)
            : base(ishType, id, layout)
        {
            // A zero or negative capacity is rejected before any buffer is allocated.
            if (capacity <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(capacity));
            }

            ByteBufferStream ms = null;
            try
            {
                ms = new ByteBufferStream(new byte[capacity], true);
                this.DataArea = new DataArea(ms);
                // ms is cleared once the DataArea owns the stream, so the finally block closes the
                // stream only when the DataArea constructor threw.
                ms = null;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }
        }

        public CompositeItem(CompositeType ishType, int id, ByteBufferStream stream, CompositeLayout layout)
            : base(ishType, id, layout)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            // An empty stream is rejected, so an item built this way has a positive Length when it
            // is constructed.
            if (stream.Length == 0)
            {
                throw new ArgumentException("offset");
            }

            this.DataArea = new DataArea(stream);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "This design pattern suits well this class")]
        ~CompositeItem()
        {
            // The finalizer path passes false, so the DataArea, which has its own finalizer, is
            // not touched from here.
            Dispose(false);
        }

        public CompositeType Type
        {
            get { return this.IshType as CompositeType; }
        }

        public new CompositeLayout Layout
        {
            get { return base.Layout as CompositeLayout; }
        }

        public override int Length
        {
            get
            {
                // The packed byte count is narrowed to int, and unpacked fields do not count
                // toward the length.
                return (int)this.DataArea.PackedData.Length;
            }
        }

        public DataArea DataArea { get; }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The flag is set before anything is released, so repeated Dispose calls release
                // the DataArea only once.
                this.disposed = true;

                if (disposing)
                {
                    this.DataArea.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is skipped after an explicit Dispose because nothing is left to
            // release.
            GC.SuppressFinalize(this);
        }
    }
}
