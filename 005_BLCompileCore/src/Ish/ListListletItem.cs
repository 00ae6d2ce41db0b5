/**
**  FILENAME        :   ListListletItem.cs
**
**   Description:
**    Provides class which represents a generic IshItem
**/

namespace BL.Compile.Core.Ish
{
    using System;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Interface;
    using BL.Compile.Core.Ish.Fields;

    /// <summary>
    /// This type represents a listlet of Ishitem.
    /// </summary>
    public class ListListletItem : IshItem, IListNode, IDisposable
    {
        /// <summary>
        /// Entry count given at construction; Count reports it except when the listlet holds a
        /// single zero-size byte-array field.
        /// </summary>
        private readonly int listletCount;

        private const int StandardFieldsSize = 4;

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the ListListletItem class.
        /// </summary>
        /// <param name="ishType">The IshType of the listlet.</param>
        /// <param name="id">The Id of the listlet.</param>
        /// <param name="listletCount">The number of entries in the listlet.</param>
        /// <param name="dataArea">The image of the listlet entry.</param>
        /// <param name="nextListletName">The IshItemName of the next listlet in the listlist group.</param>
        /// <param name="layout">The layout of the listlet.</param>
        public ListListletItem(ListListletType ishType, int id, int listletCount, ByteBufferStream dataArea, IshItemName nextListletName, ListLayout layout)
            : base(ishType, id, layout)
        {
            // A listlet must declare at least one entry, so zero and negative counts are rejected
            // before any state is set.
            if (listletCount <= 0)
            {
                throw new ArgumentOutOfRangeException("listletCount", "capacity");
            }

            if (dataArea == null)
            {
                throw new ArgumentNullException("dataArea");
            }

            this.listletCount = listletCount;

            // The wrapped data area belongs to this listlet and is disposed with it.
            this.DataArea = new DataArea(dataArea);

            this.Next = nextListletName;
        }


        #endregion

        #region Properties
        /// <summary>
        /// Gets the listlet IshType, which is equivalent to IshType but provides the proper cast.
        /// </summary>
        public ListListletType Type
        {
            get { return this.IshType as ListListletType; }
        }

        /// <summary>
        /// Gets the layout of the listlet, which is equivalent to Layout but provides the proper cast.
        /// </summary>
        public new ListLayout Layout
        {
            get { return base.Layout as ListLayout; }
        }

        /// <summary>
        /// Gets the count of listlet entries.
        /// </summary>
        public int Count
        {
            get
            {
                // A lone zero-size byte-array field counts as one entry, whatever listletCount was
                // given.
                if (OnlyContainOneByteArrayField())
                {
                    return 1;
                }

                return this.listletCount;
            }
        }

        /// <summary>
        /// Gets the data area so it can be used with out of the class.
        /// </summary>
        public DataArea DataArea { get; }
        #endregion

        /// <summary>
        /// Gets or sets the IshItemName of the next listlet in the listlist group.
        /// </summary>
        public IshItemName Next { get; set; }

        /// <summary>
        /// Gets the listlet length.
        /// </summary>
        public override int Length
        {
            get
            {
                // The fixed header size plus the packed entry bytes, e.g. 12 packed bytes give a
                // length of 4 + 12 = 16.
                return ListListletItem.StandardFieldsSize +              // Length + Count + next ishname
                       (int)this.DataArea.PackedData.Length;
            }
        }

        /// <summary>
        /// Gets the entry buffer for unpacking purpouse.
        /// </summary>
        public DataArea Entries
        {
            get { return this.DataArea; }
        }

        private bool OnlyContainOneByteArrayField()
        {
            // All four conditions must hold: one unpacked field, which is a ByteArrayField, and an
            // entry layout with exactly one field whose size is 0.
            if (this.DataArea.UnpackedData.Count == 1 &&
                this.DataArea.UnpackedData[0] is ByteArrayField && this.Layout.ListEntryLayout.FieldLayouts.Count == 1 &&
                this.Layout.ListEntryLayout.FieldLayouts[0].Size == 0)
            {
                return true;
            }

            return false;
        }

        #region IDisposable

        private bool disposed;

        /// <summary>
        /// Finalizes an instance of the ListListletItem class.
        /// </summary>
        ~ListListletItem()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Closes stream of the data area.
        /// </summary>
        /// <param name="disposing">if set to true disposes managed listlet resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Set first, so a second Dispose call or a later finalizer run does nothing.
                this.disposed = true;

                // The finalizer passes false and leaves DataArea alone, since it may already have
                // been finalized.
                if (disposing)
                {
                    this.DataArea.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes stream of the data area.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
