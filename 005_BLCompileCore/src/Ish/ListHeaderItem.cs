/*
 * Represents the head of a list. It carries the list's capacities, an optional header data area,
 * the header's own list entries, and the name of the first listlet, exposed as Next so the list
 * can be walked from the header. The main constructor checks that the entry bytes equal
 * headerCount times listEntrySize and wraps each supplied stream in a DataArea that the item then
 * owns. Length is the 18-byte fixed header plus both areas, which matches what the v3 factory
 * consumes. Disposal releases the data areas.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Interface;

    public class ListHeaderItem : IshItem, IListNode, IDisposable
    {
        /// <summary>
        /// Fixed bytes counted in Length before the variable areas are added.
        /// </summary>
        private const int HeaderSize = 18;

        private bool disposed;

        /// <summary>
        /// Overload for a header with no header data area; it forwards null for that stream.
        /// </summary>
        public ListHeaderItem(
            ListHeaderType ishType,
            int id,
            int listCapacity,
            int headerCapacity,
            int listletCapacity,
            int headerCount,
            ByteBufferStream listEntriesStream,
            int listEntrySize,
            IshItemName firstListletName,
            ListLayout layout)
            : this(ishType, id, listCapacity, headerCapacity, listletCapacity, null, headerCount, listEntriesStream, listEntrySize, firstListletName, layout)
        {
        }

        public ListHeaderItem(
          ListHeaderType ishType,
          int id,
          int listCapacity,
          int headerCapacity,
          int listletCapacity,
          ByteBufferStream dataAreaStream,
          int headerCount,
          ByteBufferStream listEntriesStream,
          int listEntrySize,
          IshItemName firstListletName,
          ListLayout layout)
          : base(ishType, id, layout)
        {
            // List capacity and entry size must be positive, while header capacity, listlet
            // capacity and count may be zero.
            if (listCapacity <= 0)
            {
                throw new ArgumentOutOfRangeException("listCapacity");
            }

            if (headerCapacity < 0)
            {
                throw new ArgumentOutOfRangeException("headerCapacity");
            }

            if (listletCapacity < 0)
            {
                throw new ArgumentOutOfRangeException("listletCapacity");
            }

            if (listEntrySize <= 0)
            {
                throw new ArgumentOutOfRangeException("listEntrySize");
            }

            if (headerCount < 0)
            {
                throw new ArgumentOutOfRangeException("headerCount");
            }

            // When entries are present, the stream must hold exactly headerCount * listEntrySize
            // bytes; for example, 3 entries of 8 bytes need a 24-byte stream.
            if (headerCount > 0)
            {
                if (listEntriesStream == null)
                {
                    throw new ArgumentNullException("listEntriesStream");
                }

                if (headerCount * listEntrySize != listEntriesStream.Length)
                {
                    throw new ArgumentOutOfRangeException("headerCount");
                }

                int rem;
                Math.DivRem((int)listEntriesStream.Length, listEntrySize, out rem);
                if (rem != 0)
                {
                    throw new System.IO.InvalidDataException("headerCount");
                }

                this.HeaderListEntries = new DataArea(listEntriesStream);
            }
            else
            {
                // When there are no entries, a non-null stream is rejected, so HeaderListEntries
                // is null exactly when Count is zero.
                if (listEntriesStream != null)
                {
                    throw new ArgumentException("listEntriesStream");
                }

                this.HeaderListEntries = null;
            }

            // The header data area is optional, and HeaderDataAreaSize reports 0 when it is
            // absent.
            if (dataAreaStream != null)
            {
                this.HeaderDataArea = new DataArea(dataAreaStream);
            }
            else
            {
                this.HeaderDataArea = null;
            }

            this.ListCapacity = listCapacity;
            this.HeaderCapacity = headerCapacity;
            this.ListletCapacity = listletCapacity;

            this.Count = headerCount;
            this.ListEntrySize = listEntrySize;

            // The first listlet's name starts the chain that is followed through Next.
            this.Next = firstListletName;
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "This design pattern suits well this class")]
        ~ListHeaderItem()
        {
            Dispose(false);
        }

        public new ListLayout Layout
        {
            get { return base.Layout as ListLayout; }
        }

        public ListHeaderType Type
        {
            get { return this.IshType as ListHeaderType; }
        }

        public int ListCapacity { get; }

        public int ListletCapacity { get; }

        public int HeaderCapacity { get; }

        public int Count { get; }

        public int HeaderDataAreaSize
        {
            get
            {
                if (this.HeaderDataArea == null)
                {
                    return 0;
                }

                return (int)this.HeaderDataArea.PackedData.Length;
            }
        }

        public int ListEntrySize { get; }

        public DataArea HeaderDataArea { get; }

        public DataArea HeaderListEntries { get; }

        public override int Length
        {
            get
            {
                // Example: 4 bytes of header data and 18 bytes of entries give 18 + 4 + 18 = 40.
                long length = HeaderSize;
                if (this.HeaderDataArea != null)
                {
                    length += this.HeaderDataArea.PackedData.Length;
                }

                if (this.HeaderListEntries != null)
                {
                    length += this.HeaderListEntries.PackedData.Length;
                }

                return (int)length;
            }
        }

        /// <summary>
        /// Another name for HeaderListEntries, returning the same DataArea.
        /// </summary>
        public DataArea Entries 
        { 
            get
            {
                return this.HeaderListEntries;
            }
        }

        /// <summary>
        /// Settable, so the header's link to its first listlet can be changed after the item is
        /// read.
        /// </summary>
        public IshItemName Next { get; set; }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Setting the flag first makes later Dispose calls do nothing, and the finalizer
                // path leaves the data areas alone.
                this.disposed = true;
                if (disposing)
                {
                    this.HeaderDataArea?.Dispose();
                    this.HeaderListEntries?.Dispose();
                    this.Entries?.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
