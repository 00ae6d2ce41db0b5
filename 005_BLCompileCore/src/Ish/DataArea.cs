/*
 * Pairs an item's packed bytes, held in a ByteBufferStream, with a FieldCollection for its
 * unpacked fields. The data area owns the packed stream: disposing the data area disposes the
 * stream and sets PackedData to null, so PackedData must not be used afterwards.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using BL.Compile.Core.Ish.Collections;

    public class DataArea : IDisposable
    {
        private bool disposed;

        public DataArea()
        {
            this.PackedData = new ByteBufferStream();
            this.UnpackedData = new FieldCollection();
        }

        public DataArea(ByteBufferStream packedData)
        {
            // A null stream is rejected, and the stream passed in becomes owned by this data area.
            this.PackedData = packedData ?? throw new ArgumentNullException(nameof(packedData));
            this.UnpackedData = new FieldCollection();
        }

        ~DataArea()
        {
            Dispose(false);
        }

        public ByteBufferStream PackedData { get; private set; }

        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                // Only the disposing path releases the stream; the finalizer path leaves it alone.
                this.PackedData.Dispose();
                this.PackedData = null;
            }
        }

        public FieldCollection UnpackedData { get; }

        public void Dispose()
        {
            Dispose(true);
            this.disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
