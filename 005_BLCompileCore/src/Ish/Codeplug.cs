/*
 * Holds a codeplug image's partitions under one layout standard and keeps each partition's Parent
 * pointing at the codeplug whose collection holds it. PartitionCollection sets Parent on insert
 * and replace, clears it on remove, replace and clear, and rejects null items. Dispose disposes
 * the partitions in the collection at that moment, and does so only once.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using BL.Compile.Core.Ish.Collections;
    using BL.Compile.Interface;

    /// <summary>
    /// A codeplug image: its partitions, all laid out by one ISH standard. The codeplug owns the
    /// partitions and disposes them with itself.
    /// </summary>
    public class Codeplug : IDisposable
    {
        /// <summary>
        /// Set on the first Dispose call, so later calls return without disposing the partitions
        /// again.
        /// </summary>
        private bool disposed;

        public Codeplug(CPLayout_Standard cplStd)
        {
            this.CPLStd = cplStd;
            // The collection is given this codeplug so that every partition it accepts gets it as
            // Parent.
            this.Partitions = new PartitionCollection(this);
        }

        public CPLayout_Standard CPLStd { get; }

        public PartitionCollection Partitions { get; }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;
            // Partitions stay in the collection with Parent still set; only their own Dispose
            // runs.
            foreach (Partition partition in this.Partitions)
            {
                partition.Dispose();
            }

            GC.SuppressFinalize(this);
        }
    }
}

namespace BL.Compile.Core.Ish.Collections
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The partitions of a codeplug; a partition added here gets the codeplug as its parent.
    /// </summary>
    public class PartitionCollection : Collection<Partition>
    {
        private readonly Codeplug owner;

        public PartitionCollection(Codeplug owner)
        {
            this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        protected override void InsertItem(int index, Partition item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            item.Parent = this.owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, Partition item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // The outgoing partition is detached first, so replacing an item with itself still
            // leaves it attached to the owner.
            this[index].Parent = null;
            item.Parent = this.owner;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var partition in this)
            {
                partition.Parent = null;
            }

            base.ClearItems();
        }
    }
}
