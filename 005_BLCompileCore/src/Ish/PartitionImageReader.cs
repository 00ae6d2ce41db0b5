/*
 * Walks a partition image item by item, forward only, turning each record into an IshItem through
 * the configured IshItemFactory. Each Read parses a big-endian record header of type, id and
 * length, and checks the CRC of the item data when checking is enabled. It then rewinds to the
 * data and hands it to the factory overload chosen by the item's structure type; items with no
 * layout in the partition become placeholder DummyItem objects. After a successful Read the state
 * is Interactive and the current item's properties can be read. An exception moves the reader to
 * Error and Close moves it to Closed, after which Read returns false.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using BL.Compile.Core.Ish.Exceptions;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Core.ISHBasic;
    using BL.Compile.Interface;

    internal class PartitionImageReader : IDisposable
    {
        private readonly Crc16Generator crcGenerator;

        private readonly ByteBufferStreamReader binaryReader;

        private readonly IshItemFactory itemFactory;

        /// <summary>
        /// Number of stored CRC bytes after each item's data. The constructor drops it to 0 when
        /// checksums are not validated, so the length and rewind arithmetic in Read covers both
        /// cases.
        /// </summary>
        private readonly int CrcLength = 2;

        /// <summary>
        /// Decides in Read whether a structure-type byte can lead each item's data; the constructor
        /// argument replaces this initial value.
        /// </summary>
        private readonly CPLayout_Standard ishStandard = CPLayout_Standard.V3;

        private readonly bool ValidateChecksum = true;

        /// <summary>
        /// Under the V3 standard, says whether each item's data begins with a one-byte
        /// ItemStructureType; otherwise the type is derived from the layout.
        /// </summary>
        private readonly bool containIshIndicator = true;

        /// <summary>
        /// State of the current item, filled in by Read and exposed only while the reader is
        /// Interactive.
        /// </summary>
        private IshItemName itemName;

        private int dataLength;

        private ItemStructureType itemStructureType;

        private short itemCrc;

        private IshItem item;

        public PartitionImageReader(Partition partition, Crc16Generator crcGenerator, IshItemFactory itemFactory, CPLayout_Standard ishStd, bool isBigEndian, bool validateChecksum, bool containIshIndicator)
        {
            if (partition == null)
            {
                throw new ArgumentNullException(nameof(partition));
            }

            this.crcGenerator = crcGenerator ?? throw new ArgumentNullException(nameof(crcGenerator));
            this.itemFactory = itemFactory ?? throw new ArgumentNullException(nameof(itemFactory));
            // Reading always starts at the beginning of the image, whatever its position was
            // before.
            partition.Image.Position = 0;

            // isBigEndian sets the byte order used for item contents and CRCs; record headers are
            // read big-endian regardless.
            this.binaryReader = new ByteBufferStreamReader(partition.Image, isBigEndian);
            this.Partition = partition;
            this.item = null;
            this.ishStandard = ishStd;
            this.ValidateChecksum = validateChecksum;
            this.containIshIndicator = containIshIndicator;
            if (!this.ValidateChecksum)
            {
                this.CrcLength = 0;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "This design pattern suits well this class")]
        ~PartitionImageReader()
        {
            Dispose(false);
        }

        public Partition Partition
        {
            get;
        }

        public int ItemType
        {
            get
            {
                // Each current-item property throws InvalidOperationException unless the state is
                // Interactive, which Read sets after parsing an item; the Error and Closed states
                // also make these properties throw.
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.itemName.Type;
            }
        }

        public int ItemId
        {
            get
            {
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.itemName.Id;
            }
        }

        public IshItemName ItemName
        {
            get
            {
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.itemName;
            }
        }

        public int ItemDataLength
        {
            get
            {
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.dataLength;
            }
        }

        public ItemStructureType ItemStructureType
        {
            get
            {
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.itemStructureType;
            }
        }

        public short ItemCrc
        {
            get
            {
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.itemCrc;
            }
        }

        public IshItem Item
        {
            get
            {
                if (ReadState != ReadState.Interactive)
                {
                    throw new InvalidOperationException();
                }

                return this.item;
            }
        }

        public bool EOS
        {
            get
            {
                // True once the image position reaches the image length, and Read stops there.
                return this.Partition.Image.Position >= this.Partition.Image.Length;
            }
        }

        public ReadState ReadState
        {
            get;
            protected set;
        }

        public bool Read()
        {
            // After an error or Close, Read does nothing and returns false.
            if (ReadState != ReadState.Initial && ReadState != ReadState.Interactive)
            {
                return false;
            }

            var result = false;
            try
            {
                while (!result)
                {
                    // Special case - empty partition image
                    if (this.Partition.Image.Length == 0 || this.EOS)
                    {
                        // Returning false here leaves the state and the current item as they were.
                        break;
                    }

                    var savedIshi = this.binaryReader.BigEndian;
                    // The record header of type, id and length is always big-endian; the
                    // configured byte order is restored afterwards for the data and the CRC.
                    this.binaryReader.BigEndian = true;
                    var type = this.binaryReader.ReadUInt16();

                    var id = this.binaryReader.ReadUInt16();
                    this.itemName = new IshItemName(type, id);

                    // The stored length covers the item data plus, when checksums are validated,
                    // the two CRC bytes.
                    this.dataLength = this.binaryReader.ReadUInt16();

                    if (this.ValidateChecksum)
                    {
                        // Example: a stored length of 10 gives 8 data bytes and 2 CRC bytes. A
                        // stored length of 2 or less leaves no data and is rejected.
                        if (this.dataLength <= this.CrcLength)
                        {
                            throw new System.IO.InvalidDataException();
                        }

                        this.dataLength = this.dataLength - this.CrcLength;
                    }

                    this.binaryReader.BigEndian = savedIshi;
                    var baseStream = this.binaryReader.BaseStream;
                    var buffer = baseStream.InternalGetBuffer();
                    var index = baseStream.InternalGetPosition();
                    // The CRC is computed directly from the underlying buffer over the next
                    // dataLength bytes, and then the stream is moved past them so the stored CRC
                    // can be read.
                    var computedCrc16 = this.crcGenerator.Compute(buffer, index, this.dataLength);
                    baseStream.Seek(this.dataLength, System.IO.SeekOrigin.Current);

                    if (this.ValidateChecksum)
                    {
                        // The stored CRC is read in the configured byte order, not in the header's
                        // big-endian order.
                        this.itemCrc = this.binaryReader.ReadInt16();

                        // Check the ItemData area's CRC
                        if (computedCrc16 != this.itemCrc)
                        {
                            throw new PackUnpackException(
                              string.Format(
                                CultureInfo.InvariantCulture,
                                "Invalid CRC on type: {0}, id: {1}",
                                type,
                                id));
                        }
                    }

                    // When there is no layout, the stream is already past the data and the CRC, so
                    // it sits at the next record.
                    var layout = this.FindLayout(type);
                    // Rewinding by dataLength plus CrcLength returns to the first data byte, for
                    // example 8 + 2 = 10 bytes back. With checksums off, CrcLength is 0 and only
                    // the data is rewound.
                    if (layout != null)
                    {
                        // reset stream to its original position (which is is not the origin)
                        baseStream.Seek(-(this.dataLength + this.CrcLength), System.IO.SeekOrigin.Current);

                        // The leading byte names the item's structure kind and is counted in the
                        // data, so dataLength drops by one before the factory sees it.
                        if (ishStandard == CPLayout_Standard.V3 && containIshIndicator)
                        {
                            this.itemStructureType = (ItemStructureType)this.binaryReader.ReadByte();
                            this.dataLength-=1;
                        }
                        else
                        {
                            // Without that byte, the kind follows from the layout's type and from
                            // which list type the number matches.
                            this.itemStructureType = GetItemStructreTypeFromLayout(layout, type);
                        }

                        // The factory consumes exactly dataLength bytes, leaving the stream at the
                        // CRC.
                        this.item = this.CreateItem(
                            this.itemStructureType,
                            type,
                            id,
                            this.dataLength,
                            this.binaryReader);
                        if (this.ValidateChecksum)
                        {
                            // The CRC, already checked, is skipped. If nothing could be skipped,
                            // the image ended early and the data is rejected.
                            if (baseStream.InternalEmulateRead(this.CrcLength) == 0)
                            {
                                throw new System.IO.InvalidDataException();
                            }
                        }
                    }
                    else
                    {
                        BL.Compile.Definitions.Loger.Debug("WARNING: Cannot find layout for item type: " + type);
                        // Unknown types are tolerated as a DummyItem that carries only the name.
                        this.item = this.CreateItem();
                    }

                    this.ReadState = ReadState.Interactive;
                    // Success ends the loop after one item, so each call reads at most one record.
                    result = true;
                }
            }
            catch
            {
                // Any failure, including a CRC mismatch or malformed data, leaves the reader in
                // Error so later Reads return false, and the exception is rethrown.
                this.ReadState = ReadState.Error;
                throw;
            }

            return result;
        }

        private StructureLayout FindLayout(int itemType)
        {
            return this.Partition.Layouts.Find(itemType);
        }

        /// <summary>
        /// A composite layout gives Composite. A list layout gives ListHeader or ListListlet,
        /// depending on whether the type number matches its header type or its listlet type, and
        /// anything else throws PackUnpackException.
        /// </summary>
        private ItemStructureType GetItemStructreTypeFromLayout(StructureLayout layout, int itemType)
        {
            if (layout is CompositeLayout)
            {
                return ItemStructureType.Composite;
            }

            if (itemType == (layout as ListLayout).HeaderType.Value)
            {
                return ItemStructureType.ListHeader;
            }

            if (itemType == (layout as ListLayout).ListletType.Value)
            {
                return ItemStructureType.ListListlet;
            }

            throw new PackUnpackException("Internal Error - GetItemStructreTypeFromLayout: " + itemType);
        }

        // used for tolerate case indictaed by case 277179
        private IshItem CreateItem()
        {
            return new DummyItem(this.itemName.Type, this.itemName.Id);
        }

        /// <summary>
        /// Looks the layout up again and casts it to the kind the structure type requires; the
        /// static type of the item type argument picks the factory overload.
        /// </summary>
        private IshItem CreateItem(ItemStructureType structureType, int itemType, int itemId, int dataLength, ByteBufferStreamReader binaryReader)
        {
            var layout = this.Partition.Layouts.Find(itemType);
            IshItem item = null;

            if (structureType == ItemStructureType.Composite)
            {
                var compositeLayout = layout as CompositeLayout;
                item = this.itemFactory.CreateItem(compositeLayout.CompositeType, itemId, compositeLayout, dataLength, binaryReader);
            }
            else if (structureType == ItemStructureType.ListHeader)
            {
                var listLayout = layout as ListLayout;
                item = this.itemFactory.CreateItem(listLayout.HeaderType, itemId, listLayout, dataLength, binaryReader);
            }
            else if (structureType == ItemStructureType.ListListlet)
            {
                var listLayout = layout as ListLayout;
                item = this.itemFactory.CreateItem(listLayout.ListletType, itemId, listLayout, dataLength, binaryReader);
            }
            else
            {
                // A structure-type byte outside the three known kinds is rejected as invalid data.
                throw new System.IO.InvalidDataException();
            }

            return item;
        }

        /// <summary>
        /// Close acts only from Initial or Interactive. After an error it returns without
        /// disposing, so the binary reader stays open until Dispose is called directly.
        /// </summary>
        public void Close()
        {
            if (ReadState != ReadState.Initial && ReadState != ReadState.Interactive)
            {
                return;
            }

            Dispose();
            this.ReadState = ReadState.Closed;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The flag is set first so the binary reader is closed only once, and the
                // finalizer path leaves the reader alone.
                this.disposed = true;
                if (disposing)
                {
                    this.binaryReader.Close();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
    }
}
