/**
**  FILENAME        :   Partition.cs
**
**   Description:
**    Provides class which represents a single partiton in a codeplug
**/
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using BL.Compile.Core.Ish.Collections;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Interface;
    using System.Collections.Concurrent;

    /// <summary>
    /// This class represents an paritionimage.
    /// </summary>
    public class Partition : IDisposable
    {
        private bool disposed;

        /// <summary>
        /// Chains with capacity 0, giving an empty image with no preallocated bytes.
        /// </summary>
        public Partition(PartitionType partitionType, AccessRights accessRights)
            : this(partitionType, accessRights, 0)
        {
        }


        /// <summary>
        /// Defaults to true; the constructor that takes an image sets it from its argument.
        /// </summary>
        public bool ContainIshIndicator { get; set; } = true;

        /// <summary>
        /// Capacity only sizes the backing array; it must not be negative.
        /// </summary>
        public Partition(PartitionType partitionType, AccessRights accessRights, int capacity)
        {
            if (capacity < 0)
            {
                throw new ArgumentOutOfRangeException("capacity");
            }

            this.Init(partitionType, accessRights);
            this.Image = new ByteBufferStream(new byte[capacity], 0, capacity, true, false);
            // Length is reset to 0 so the image starts with no data, even though capacity bytes
            // were allocated.
            this.Image.SetLength(0);
        }

        /// <summary>
        /// Initializes the partition.
        /// </summary>
        /// <param name="partitionType">The type of partiton.</param>
        /// <param name="image">The paritition image.</param>
        /// <param name="accessRights">The access rights of the partition.</param>
        /// <param name="containIshIndicator">IsContainsIshIndicator</param>
        public Partition(PartitionType partitionType, AccessRights accessRights, ByteBufferStream image, bool containIshIndicator)
        {
            this.Init(partitionType, accessRights);
            // The caller supplies the image, but this partition closes it on Dispose, so it must
            // not be used after the partition is disposed.
            this.Image = image ?? throw new ArgumentNullException("image");
            this.ContainIshIndicator = containIshIndicator;
        }

        /// <summary>
        /// Finalizes an instance of the Partition class.
        /// </summary>
        ~Partition()
        {
            this.Dispose(false);
        }

        #region Properties

        /// <summary>
        /// Initializes the partition.
        /// </summary>
        /// <param name="partitionType">The partition type.</param>
        /// <param name="accessRights">The access rights of the partition.</param>
        private void Init(PartitionType partitionType, AccessRights accessRights)
        {
            // Enum.IsDefined rejects any value without a named member, including undeclared
            // combinations of members.
            if (!Enum.IsDefined(typeof(PartitionType), partitionType))
            {
                throw new ArgumentException("partitionType");
            }

            if (!Enum.IsDefined(typeof(AccessRights), accessRights))
            {
                throw new ArgumentException("accessRights");
            }

            // Parent stays null until the owning codeplug assigns it through the internal setter.
            this.Parent = null;
            this.PartitionType = partitionType;
            this.AccessRights = accessRights;
            // Items and layouts are created with this partition as owner, and each partition gets
            // its own id tracker, so sequential ids are counted per partition.
            this.Items = new IshItemCollection(this);
            this.Layouts = new StructureLayoutCollection(this);
            this.IdTracker = new IshTypeIdTracker();
        }


        /// <summary>
        /// Gets an IshTypeIdTracker for keepping track of sequencial Id's for items with the same IshType.
        /// </summary>
        public IshTypeIdTracker IdTracker { get; private set; }

        /// <summary>
        /// Gets the partition's parent codeplus object.
        /// </summary>
        public Codeplug Parent { get; internal set; }

        /// <summary>
        /// Gets the partition type.
        /// </summary>
        public PartitionType PartitionType { get; private set; }

        /// <summary>
        /// Gets the partiton image.
        /// </summary>
        public ByteBufferStream Image { get; set; }

        /// <summary>
        /// Gets the access rights of this partition.
        /// </summary>
        public AccessRights AccessRights { get; private set; }

        /// <summary>
        /// Lazily walks every layout on each enumeration, yielding its types in layout order.
        /// </summary>
        public IEnumerable<IshType> Types
        {
            get
            {
                foreach (StructureLayout layout in this.Layouts)
                {
                    foreach (IshType type in layout.IshTypes)
                    {
                        yield return type;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the specified ids data type.
        /// </summary>
        /// <param name="value">The id to find the type for.</param>
        /// <returns>
        /// The ishtype for the id.
        /// </returns>
        public IshType Find(int value)
        {
            // Returns the first type with a matching Value in layout order, or null when none
            // matches.
            foreach (StructureLayout layout in this.Layouts)
            {
                foreach (IshType type in layout.IshTypes)
                {
                    if (type.Value == value)
                    {
                        return type;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the specified data type.
        /// </summary>
        /// <param name="name">The data type name.</param>
        /// <returns>
        /// The ishtype for the id.
        /// </returns>
        public IshType Find(string name)
        {
            // Matches on the layout name, not a type name, and returns that layout's first
            // IshType; null when no layout matches.
            foreach (StructureLayout s in this.Layouts)
            {
                if (s.Name == name)
                {
                    return s.IshTypes[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a collection of all the Items for the partition.
        /// </summary>
        public IshItemCollection Items { get; private set; }

        /// <summary>
        /// Gets a collection of Layouts.
        /// </summary>
        public StructureLayoutCollection Layouts { get; private set; }
        #endregion


        #region IDisposable

        /// <summary>
        /// Closes stream of the image.
        /// </summary>
        /// <param name="disposing">if set to true disposes managed resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

                if (disposing)
                {
                    // Closes the image only on explicit Dispose, even when the caller passed it
                    // in.
                    this.Image.Close();
                }
            }
        }


        /// <summary>
        /// Closes stream of the image.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
